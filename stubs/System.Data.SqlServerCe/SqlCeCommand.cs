// Stand-in for SqlCeCommand of SQL Server Compact (System.Data.SqlServerCe): runs its text on
// the connection's SQLite database, and so inside any transaction open on that connection.
// Where the code's SQL Server Compact syntax differs from SQLite's, the text is translated:
//   "insert T ..." and "delete T ..." get the INTO and FROM that SQLite needs;
//   "insert into T (Col) values (DEFAULT)" becomes "insert into T default values";
//   "int IDENTITY(1,1) PRIMARY KEY" becomes "INTEGER PRIMARY KEY AUTOINCREMENT", and a
//   "DEFAULT NEWID()" a default of random hex digits in a GUID's form;
//   "select top(n) ..." drops top(n) and ends that select (to its closing parenthesis or the end
//   of the text) with "limit n".
using System;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : IDisposable
    {
        public SqlCeConnection Connection { get; set; }
        public string CommandText { get; set; }

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        internal static string Translate(string sql)
        {
            const RegexOptions ic = RegexOptions.IgnoreCase;
            sql = Regex.Replace(sql, @"^(\s*insert)\s+(?!into\b)", "$1 into ", ic);
            sql = Regex.Replace(sql, @"^(\s*delete)\s+(?!from\b)", "$1 from ", ic);
            sql = Regex.Replace(sql, @"\(\s*\w+\s*\)\s*values\s*\(\s*default\s*\)", "default values", ic);
            sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*1\s*,\s*1\s*\)\s*primary\s+key\b", "INTEGER PRIMARY KEY AUTOINCREMENT", ic);
            sql = Regex.Replace(sql, @"\bdefault\s+newid\s*\(\s*\)", "DEFAULT (lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6))))", ic);
            Regex top = new Regex(@"\btop\s*\(\s*(\d+)\s*\)", ic);
            for (Match m = top.Match(sql); m.Success; m = top.Match(sql))
            {
                int end = m.Index + m.Length, depth = 0;
                bool quoted = false;
                for (; end < sql.Length && (quoted || depth > 0 || sql[end] != ')'); end++)
                {
                    if (sql[end] == '\'') quoted = !quoted;
                    else if (!quoted) depth += sql[end] == '(' ? 1 : sql[end] == ')' ? -1 : 0;
                }
                sql = sql.Insert(end, " limit " + m.Groups[1].Value).Remove(m.Index, m.Length);
            }
            return sql;
        }

        SqliteCommand Sqlite()
        {
            return new SqliteCommand(Translate(CommandText), Connection.Sqlite);
        }

        public int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = Sqlite())
                    return cmd.ExecuteNonQuery();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public SqlCeDataReader ExecuteReader()
        {
            try
            {
                return new SqlCeDataReader(Sqlite().ExecuteReader(), Connection);
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public void Dispose()
        {
        }
    }
}
