/*
 * Wraps one SQL Server Compact .sdf file over a single open connection. The constructor creates
 * the file if needed. On creation it builds the schema from a resource script; otherwise it runs
 * upgrade scripts until the stored version reaches TARGET_DB_VER. Each query helper runs one
 * command under the sync lock and returns a scalar, a list of first-column values, or all rows as
 * lists of objects. Failures are wrapped in MException along with the command text. A single
 * transaction field backs BeginTransaction, ComittTransaction and RollbackTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Data;

namespace DBStorage.Internals
{
    internal class StorageDatabase
    {
        /// <summary>
        /// The upgrade loop runs resources named "Upg" plus the current version. From version 0 it
        /// runs Upg0 and then Upg1 to reach 2.
        /// </summary>
        const int TARGET_DB_VER = 2;
        const string STORAGE_DIR = "Storage";

        SqlCeConnection ceDB;
        object sync;
        string dbFile;
        int DbSize;
        /// <summary>
        /// Static and shared by every instance; it stays 20 until an Instrument constructor assigns
        /// it.
        /// </summary>
        public static int MaxAllowedTestsToStore = 20;

        internal enum creationMode { CreateIfNeeded, CreateNew };

        internal StorageDatabase(string name, string path, int size, creationMode mode)
        {
            // Makes the storage directory if missing; the file is path\name.sdf, and size becomes
            // the Max Database Size setting.
            Directory.CreateDirectory(path);
            dbFile = path + "\\" + name + ".sdf";
            DbSize = size;
            string cs = "Data Source = " + dbFile + "; Max Database Size = " + size.ToString() + "; autoshrink threshold = 100; Persist Security Info=False";
            bool created = false;

            if (mode == creationMode.CreateNew)
                File.Delete(dbFile);

            if (!File.Exists(dbFile))
            {
                SqlCeEngine engine = new SqlCeEngine(cs);
                engine.CreateDatabase();
                created = true;
            }

            ceDB = new SqlCeConnection(cs);
            ceDB.Open();
            ceDB.GetDatabaseInfo();
            // Must exist before the upgrade step, because ExecuteSingleValueQuery locks on it, and
            // a lock on null throws.
            sync = new object();

            if (created)
            {
                // Create new storage
                string sCmds = Storage.Properties.Resources.StorageCreate;
                ExecuteScript(sCmds);
            }
            else
            {
                // upgrade if needed
                int version = (int)ExecuteSingleValueQuery("Select Version from Dbinfo");
                // Each pass runs one script in its own transaction and increments version only
                // after the commit. On failure it rolls back and throws, with the version of the
                // failed step in the message.
                while (version < TARGET_DB_VER)
                {
                    string script = Storage.Properties.Resources.ResourceManager.GetString("Upg" + version.ToString());

                    try
                    {
                        BeginTransaction();

                        // run Upgrade script
                        ExecuteScript(script);

                        ComittTransaction();
                        version++;
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            RollbackTransaction();
                        }
                        catch (Exception iex)
                        {
                            throw new Evlevex.MException("Faild to rollback storage db", "Actual version: " + version.ToString(), iex);
                        }

                        throw new Evlevex.MException("Faild to upgrade storage db", "Actual version: " + version.ToString(), e);
                    }
                }
            }
        }

        internal static string Quote(string value)
        {
            // Doubles each single quote so the text fits inside a '...' literal: it's becomes
            // it''s. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private void ExecuteScript(string script)
        {
            // Modify the scrips to make it easier to split
            string s = script.Replace("GO", "ä");
            string[] sql = s.Split(new char[] { 'ä' });

            // All storage Creation sql commands are simple insert command
            // We don't need support for returning records
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = ceDB;

            foreach (string sql2 in sql)
            {
                // Pieces of four characters or fewer, such as line breaks left between separators,
                // are skipped.
                if (sql2.Length > 4)
                {
                    cmd.CommandText = sql2;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public int SamplesStored
        {
            get
            {
                return (int)ExecuteSingleValueQuery("Select count(*) from TestSample");
            }
        }
        public int TestsStored
        {
            get
            {
                // Test with deleted value set to NULL are counting. The selected test 
                // is allways counted even if it's not complete/written to the storage.
                return (int)ExecuteSingleValueQuery("Select count(*) from Test where Deleted is NULL");
            }
        }
        public int MaxSamples
        {
            get
            {
                // Scales with the configured database size; for example, size 128 gives 2,304,000.
                return DbSize * 18000;
            }
        }

        public int ExecuteNonQuery(string commandString)
        {
            // The lock serializes use of the one shared connection across threads. The returned
            // row count is what WriteProp tests to choose between update and insert.
            lock (sync)
            {
                return executePrivateNonQuery(commandString);
            }
        }
        private int executePrivateNonQuery(string commandString)
        {
            try
            {
                using (SqlCeCommand cmd = new SqlCeCommand(commandString, ceDB)) // Use this construct when executing non queries: We don't want to open a loop of connections whithout releasing them
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Wraps the error together with the failed command text.
                throw new Evlevex.MException("Storage: executePrivateNonQuery", commandString, e);
            }
        }

        /// <summary>
        /// Runs all commands in a local transaction under the lock. Any failure rolls back the
        /// whole batch and throws; an empty list commits nothing.
        /// </summary>
        public void ExecuteTransaction(List<string> cmds)
        {
            lock (sync)
            {
                SqlCeTransaction tr = ceDB.BeginTransaction();

                try
                {
                    foreach (string cmd in cmds)
                        executePrivateNonQuery(cmd);

                    tr.Commit();
                }
                catch (Exception e)
                {
                    tr.Rollback();
                    throw new Evlevex.MException("Storage: ExecuteTransaction", cmds.ToString(), e);
                }
            }
        }

        public object ExecuteSingleValueQuery(string commandString)
        {
            lock (sync)
            {
                try
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(commandString, ceDB))
                    {
                        using (SqlCeDataReader rdr = cmd.ExecuteReader())
                        {
                            // Returns the first column of the first row, or null when there are no
                            // rows. A NULL column comes back as DBNull.Value, not null.
                            object val = (rdr.Read() ? rdr[0] : null);
                            rdr.Close();
                            return val;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Evlevex.MException("Storage: ExecuteSingleValueQuery", commandString, e);
                }
            }
        }

        public object ExecuteSingleValueTypeQuery(string commandString)
        {
            lock (sync)
            {
                try
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(commandString, ceDB))
                    {
                        using (SqlCeDataReader rdr = cmd.ExecuteReader())
                        {
                            // Expects the value text in column 0 and its type name in column 1,
                            // converted the same way ReadProp does.
                            object val = (rdr.Read() ? Utils.ValueStrToObject((string)rdr[0], (string)rdr[1]) : null);
                            rdr.Close();
                            return val;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Evlevex.MException("Storage: ExecuteSingleValueTypeQuery", commandString, e);
                }
            }
        }

        public List<T> ExecuteSingleValueTypeListQuery<T>(string commandString)
        {
            List<T> val = new List<T>();
            lock (sync)
            {
                try
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(commandString, ceDB))
                    {
                        using (SqlCeDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                                val.Add((T)rdr[0]);
                            rdr.Close();
                        }
                    }
                    return val;
                }
                catch (Exception e)
                {
                    throw new Evlevex.MException("Storage: ExecuteSingleValueTypeListQuery", commandString, e);
                }
            }
        }

        public List<List<object>> ExecuteQuery(string commandString)
        {
            List<List<object>> ret = new List<List<object>>();

            lock (sync)
            {
                try
                {
                    using (SqlCeCommand cmd = new SqlCeCommand(commandString, ceDB))
                    {
                        using (SqlCeDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                List<object> rec = new List<object>();
                                // Keeps columns in select order, with DBNull for NULL, which is
                                // why callers test rec[i] is DBNull.
                                for (int i = 0; i < rdr.FieldCount; i++)
                                    rec.Add(rdr[i]);

                                ret.Add(rec);
                            }
                            rdr.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Evlevex.MException("Storage: ExecuteQuery", commandString, e);
                }
            }

            return ret;
        }

        #region transaction support
        /// <summary>
        /// Only one transaction is held; a second BeginTransaction replaces it. Commit or rollback
        /// must follow a BeginTransaction.
        /// </summary>
        SqlCeTransaction transaction;

        public void BeginTransaction()
        {
            transaction = ceDB.BeginTransaction();
        }

        public void ComittTransaction()
        {
            transaction.Commit();
        }

        public void RollbackTransaction()
        {
            transaction.Rollback();
        }
        #endregion
    }
}
