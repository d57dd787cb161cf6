/*
 * Opens storage for callers and manages a marker file named CleanDB in the storage directory. When
 * the marker exists at Open, it is deleted and the database is recreated empty.
 * NextStartWithFreshDB creates the marker unconditionally. CheckStorageStatus creates it only when
 * some exception in the inner chain reports a corrupted database file. Both do nothing until Open
 * has set cleanupFile, and OpenDummy returns a non-persistent instrument instead.
 */
using System;

using Storage;

namespace Storage
{
    public class DAO
    {
        private static string cleanupFile = null;

        public static Instrument Open(string storageName, string path, int maxTests, int size)
        {
            cleanupFile = path + "\\CleanDB";
            bool createNew = false;

            if (System.IO.File.Exists(cleanupFile))
            {
                createNew = true;
                System.IO.File.Delete(cleanupFile);
            }

            // Passes size before maxTests, the order the main Instrument constructor expects.
            return new DBStorage.Internals.Instrument(storageName, path, size, maxTests, createNew ? DBStorage.Internals.StorageDatabase.creationMode.CreateNew : DBStorage.Internals.StorageDatabase.creationMode.CreateIfNeeded);
        }

        public static void NextStartWithFreshDB()
        {
            if (cleanupFile != null)
            {
                System.IO.FileStream fs = System.IO.File.Create(cleanupFile);
                fs.Close();
            }
        }

        public static void CheckStorageStatus(Exception e)
        {
            if (cleanupFile != null)
            {
                while (e != null)
                {
                    if (e.Message.Contains("The database file may be corrupted. Run the repair utility to check the database file."))
                    {
                        System.IO.FileStream fs = System.IO.File.Create(cleanupFile);
                        fs.Close();
                        return;
                    }

                    e = e.InnerException;
                }
            }
        }

        public static Instrument OpenDummy()
        {
            return new NonPersistent.Instrument();
        }
    }
}
