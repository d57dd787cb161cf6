/*
 * Checks the SQL Server Compact storage through DAO: copying tests, counting stored tests against
 * the limit, recreating a corrupt file, and upgrading an old database. Each test opens a database
 * in its own new temporary folder.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using Evlevex;
using Storage;
using Xunit;

namespace Tests
{
    // DAO keeps the last opened database's marker path and test limit in statics, so the classes
    // that open databases run one after another.
    [Collection("Storage")]
    public class StorageTests
    {
        /// <summary>
        /// A fresh folder for each test keeps one test's database file away from the others.
        /// </summary>
        static string NewDir()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        static readonly DateTime Start = new DateTime(2020, 1, 2, 3, 4, 5);

        [Fact]
        public void ANewTestFromASourceCopiesItsSettingsButNotItsResults()
        {
            Instrument store = DAO.Open("db", NewDir(), 5, 4);
            // A null source gives a new, blank test.
            Storage.Test source = store.NewTest((int?)null);
            source.TestBag("Settings")["Current"] = 7;
            source.TestBag("Results")["Discharge_Time"] = TimeSpan.FromMinutes(5);
            source.SaveEvent(new TestEvent("completed", "stop", Start));

            // The copy gets a new id, becomes the selected test, takes the settings bag and starts
            // with no results and no status.
            Storage.Test copy = store.NewTest(source.Id);
            Assert.NotEqual(source.Id, copy.Id);
            Assert.Same(copy, store.SelectedTest);
            Assert.Equal(7, copy.TestBag("Settings")["Current"]);
            Assert.Null(copy.TestBag("Results")["Discharge_Time"]);
            Assert.Null(copy.Status);
            // The time of the last event, or the current time for a test with none yet.
            Assert.Equal(Start, source.GetType().GetProperty("LastStatusTime").GetValue(source));
            Assert.InRange((DateTime)copy.GetType().GetProperty("LastStatusTime").GetValue(copy), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void TestsStoredCountsStartedTestsAgainstTheAllowedNumber()
        {
            Instrument store = DAO.Open("db", NewDir(), 2, 4);
            Storage.Test last = null;
            // Each of the three tests gets a completed event, so each counts as stored.
            for (int i = 0; i < 3; i++)
                (last = store.NewTest((int?)null)).SaveEvent(new TestEvent("completed", "stop", Start));
            // A fourth test with no event yet is not counted, and the count of 3 may exceed the
            // allowed 2.
            store.NewTest((int?)null);
            Assert.Equal(3, store.TestsStored);
            Assert.Equal(2, store.MaxAllowedTestsInStorage);

            store.DeleteTest(last.Id, false);
            Assert.Equal(2, store.TestsStored);
        }

        [Fact]
        public void ACorruptFileIsRecreatedAtTheNextOpen()
        {
            string dir = NewDir();
            DAO.Open("db", dir, 5, 4).NewTest((int?)null).SaveEvent(new TestEvent("completed", "stop", Start));
            // Overwriting the file with text makes the next open fail.
            File.WriteAllText(Path.Combine(dir, "db.sdf"), "not a database file, not a database file, not a database file");

            Exception e = Record.Exception(() => DAO.Open("db", dir, 5, 4));
            // Given the failed open, CheckStorageStatus leaves a CleanDB marker file in the
            // folder.
            DAO.CheckStorageStatus(new MException("Storage", "Open", e));
            Assert.True(File.Exists(Path.Combine(dir, "CleanDB")));

            // The open after that starts an empty database and removes the marker, so the marker
            // has to be written before this open.
            Assert.Equal(0, DAO.Open("db", dir, 5, 4).TestsStored);
            Assert.False(File.Exists(Path.Combine(dir, "CleanDB")));
        }

        [Fact]
        public void AVersion1DatabaseIsUpgradedOnce()
        {
            string dir = NewDir();
            DAO.Open("db", dir, 5, 4);
            SqlCeConnection c = new SqlCeConnection("Data Source = " + Path.Combine(dir, "db.sdf"));
            c.Open();
            // Dropping the Heartbeat column and setting the version to 1 makes the file look like
            // a version 1 database.
            new SqlCeCommand("ALTER TABLE DbInfo DROP COLUMN Heartbeat", c).ExecuteNonQuery();
            new SqlCeCommand("UPDATE DbInfo SET Version = 1", c).ExecuteNonQuery();

            DAO.Open("db", dir, 5, 4).Heartbeat = Start;
            // A second open reads the heartbeat back, which shows that the upgraded column keeps
            // the value written after the first upgrade.
            Assert.Equal(Start, DAO.Open("db", dir, 5, 4).Heartbeat);
        }
    }
}
