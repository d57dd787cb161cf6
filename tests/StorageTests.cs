using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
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
        static string NewDir()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        static readonly DateTime Start = new DateTime(2020, 1, 2, 3, 4, 5);

        [Fact]
        public void ATestWithItsSettingsAndSamplesReadsBackAfterReopening()
        {
            string dir = NewDir();
            Instrument store = DAO.Open("db", dir, 5, 4);
            Storage.Test t = store.NewTest((int?)null);
            t.TestBag("Settings")["Current"] = 12.5;
            t.TestBag("Battery").IX["IDField"][1] = "B1";
            t.TestBag("Results").IX["OpenCellVoltage"][3] = 2.1;
            t.SaveEvent(new TestEvent("running", "start", Start));
            t.SaveSampel("Voltage", 0, 12.5);
            t.SaveSampel("Voltage", 10, double.NaN);
            t.SaveSampel("Voltage", 20, 11.75);
            store.MachineBag("SystemConfig")["TM_SELECTED"] = t.Id;

            Instrument again = DAO.Open("db", dir, 5, 4);
            Storage.Test r = again.OpenTest((int)again.MachineBag("SystemConfig")["TM_SELECTED"]);
            Assert.Equal(12.5, r.TestBag("Settings")["Current"]);
            Assert.Equal("B1", r.TestBag("Battery").IX["IDField"][1]);
            Assert.Equal(3, r.MeasuredCells);
            Assert.Equal("running", r.Status);
            Assert.Equal(Start, r.StatusHistory.Single().TimeStamp);
            Assert.Equal(new[] { 0, 20 }, r.Data("Voltage").Select(s => s.i));
            Assert.Equal(11.75, r.LastSample("Voltage").Single().d);
            Assert.Equal(3, again.SamplesStored);
        }

        [Fact]
        public void ANewTestFromASourceCopiesItsSettingsButNotItsResults()
        {
            Instrument store = DAO.Open("db", NewDir(), 5, 4);
            Storage.Test source = store.NewTest((int?)null);
            source.TestBag("Settings")["Current"] = 7;
            source.TestBag("Results")["Discharge_Time"] = TimeSpan.FromMinutes(5);
            source.SaveEvent(new TestEvent("completed", "stop", Start));

            Storage.Test copy = store.NewTest(source.Id);
            Assert.NotEqual(source.Id, copy.Id);
            Assert.Same(copy, store.SelectedTest);
            Assert.Equal(7, copy.TestBag("Settings")["Current"]);
            Assert.Null(copy.TestBag("Results")["Discharge_Time"]);
            Assert.Null(copy.Status);
        }

        [Fact]
        public void ExportGivesTheTestsParametersEventsAndSamples()
        {
            Instrument store = DAO.Open("db", NewDir(), 5, 4);
            Guid g = Guid.NewGuid();
            Storage.Test t = store.NewTest(g);
            t.TestBag("Settings")["Method"] = "Current";
            t.SaveEvent(new TestEvent("running", "start", "d", Start));
            t.SaveSampel("Voltage", 5, 12.25);

            TestPak pak = store.Export(t.Id);
            Assert.Equal(g, pak.GlobalId);
            Assert.Equal("Current", pak.testparam.Single(p => p.Bag == "Settings" && p.Name == "Method").Value);
            Assert.Equal("d", pak.tevent.Single().Details);
            Assert.Equal(12.25, pak.sample.Single(s => s.Name == "Voltage").Sample.Single().Value);
        }

        [Fact]
        public void DeletedTestsGoToTheTrashUntilItIsEmptied()
        {
            Instrument store = DAO.Open("db", NewDir(), 5, 4);
            Guid g = Guid.NewGuid();
            Storage.Test t = store.NewTest(g);
            t.TestBag("Settings")["Current"] = 7;
            t.SaveEvent(new TestEvent("completed", "stop", Start));
            int id = (int)store.TestId(g);

            store.DeleteTest(id, false);
            Assert.True(store.IsDeleted(id));
            Assert.Empty(store.TestFields());
            store.Undelete();
            Assert.Equal(id, store.TestFields().Single().TestID);

            store.DeleteTest(id, false);
            int selected = id;
            Assert.True(store.EmptyTrash(ref selected));
            Assert.Equal(0, selected);
            Assert.Null(store.TestId(g));
        }

        [Fact]
        public void TestsStoredCountsStartedTestsAgainstTheAllowedNumber()
        {
            Instrument store = DAO.Open("db", NewDir(), 2, 4);
            Storage.Test last = null;
            for (int i = 0; i < 3; i++)
                (last = store.NewTest((int?)null)).SaveEvent(new TestEvent("completed", "stop", Start));
            store.NewTest((int?)null);
            Assert.Equal(3, store.TestsStored);
            Assert.Equal(2, store.MaxAllowedTestsInStorage);

            store.DeleteTest(last.Id, false);
            Assert.Equal(2, store.TestsStored);
        }

        [Fact]
        public void AFullDatabaseFailsWithTheEngineMessageAndKeepsWorking()
        {
            Instrument store = DAO.Open("db", NewDir(), 5, 1);
            Storage.Test t = store.NewTest((int?)null);
            store.BeginTrasaction();
            Exception e = null;
            for (int i = 0; e == null && i < 200000; i++)
                e = Record.Exception(() => t.SaveSampel("Voltage", i, i));
            store.RollbackTransaction();

            Assert.Contains("larger than the configured maximum database size", e.InnerException.Message);
            t.SaveSampel("Voltage", 0, 1);
            Assert.Equal(1, store.SamplesStored);
        }

        [Fact]
        public void ACorruptFileIsRecreatedAtTheNextOpen()
        {
            string dir = NewDir();
            DAO.Open("db", dir, 5, 4).NewTest((int?)null).SaveEvent(new TestEvent("completed", "stop", Start));
            File.WriteAllText(Path.Combine(dir, "db.sdf"), "not a database file, not a database file, not a database file");

            Exception e = Record.Exception(() => DAO.Open("db", dir, 5, 4));
            DAO.CheckStorageStatus(new MException("Storage", "Open", e));
            Assert.True(File.Exists(Path.Combine(dir, "CleanDB")));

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
            new SqlCeCommand("ALTER TABLE DbInfo DROP COLUMN Heartbeat", c).ExecuteNonQuery();
            new SqlCeCommand("UPDATE DbInfo SET Version = 1", c).ExecuteNonQuery();

            DAO.Open("db", dir, 5, 4).Heartbeat = Start;
            Assert.Equal(Start, DAO.Open("db", dir, 5, 4).Heartbeat);
        }
    }
}
