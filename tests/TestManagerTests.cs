/*
 * Tests TestManager over a storage database in a new temporary folder per test. It covers sessions
 * read back after reopening, deleting and the trash, and XML export and import. It also covers the
 * stored-tests limit, a voltage stop limit and a resumed profile with the simulator, the
 * EltatixWin export, and the USB drive listing. Open builds a manager the way the program does,
 * and Until polls a condition for up to 20 s.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using EltatixStorage;
using HardwareAbstractionLayer;
using LogicPart;
using LogicPart.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// In the "Storage" collection, this class runs one after the other with StartTests.
    /// </summary>
    [Collection("Storage")]
    public class TestManagerTests
    {
        static string NewDir()
        {
            // Only a name is made here, not the folder. The import and export tests create their
            // USB folder themselves.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        // As SmartDevice opens them: the database, then the TestManager over it, with the
        // validation type the program's start hands to SmartDevice.
        static TestManager.TestManager Open(string dir, int maxTests = 5, int size = 4)
        {
            // maxTests and size pass straight to DAO.Open. The limit test lowers maxTests to 2,
            // and the import test lowers size to 1.
            TestManager.TestManager tm = new TestManager.TestManager(Storage.DAO.Open("db", dir, maxTests, size));
            // The validation type is read from the start program's static non-public field
            // XmlValidation.
            tm.ValidationType = (ValidationType)Type.GetType("Start_SmartDevice.Program, StartSmartDevice")
                .GetField("XmlValidation", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return tm;
        }

        static readonly DateTime Start = new DateTime(2020, 1, 2, 3, 4, 5);

        // A test with a setting and an event (the test list shows only such tests), then a new one.
        static void Stored(TestManager.TestManager tm)
        {
            tm.TestSetup["Current"] = 7.0;
            // Reset after the STOPPED event starts a new test. That leaves the stopped one, with
            // its setting and event, in the test list.
            tm.StatusChange(new StatusEvent(STATUS.STOPPED, REASON.USER, Start, ""));
            tm.Reset();
        }

        [Fact]
        public void ASessionIsStoredAndReadBackAfterReopening()
        {
            string dir = NewDir();
            TestManager.TestManager tm = Open(dir);
            Assert.Equal(STATUS.NOTSTARTED, tm.Status);
            tm.TestSetup["Current"] = 12.5;
            tm.Battery.IX["IDField"][1] = "B 1";
            tm.Results["Discharge_Time"] = TimeSpan.FromMinutes(1);
            tm.StatusChange(new StatusEvent(STATUS.RUNNING, REASON.USER, Start, ""));
            tm.StatusChange(new StatusEvent(STATUS.PAUSED, REASON.VOLTAGE_LIMIT, Start.AddMinutes(1), "d"));
            // The status changes from PAUSED to STOPPED, but the last history entry keeps the
            // VOLTAGE_LIMIT reason, as checked after reopening.
            tm.StatusUpdate(STATUS.PAUSED, STATUS.STOPPED);
            tm.SaveSampel("U", 1000, 12.25);

            // A second manager opened on the same folder reads everything from the stored
            // database.
            TestManager.TestManager again = Open(dir);
            Assert.Equal(STATUS.STOPPED, again.Status);
            Assert.Equal(REASON.VOLTAGE_LIMIT, again.StatusHistory.Last().Reason);
            Assert.Equal(Start, again.TestStart);
            // The read-back duration equals the stored Discharge_Time result of one minute.
            Assert.Equal(TimeSpan.FromMinutes(1), again.TestDuration);
            Assert.Equal(12.25, again.Data("U").Single().d);
            Test listed = again.TestList.Single();
            Assert.Equal(12.5, listed.Setup["Current"]);
            // The ID "B 1" comes back as "B_1": the space becomes an underscore and the name
            // fields are joined by commas.
            Assert.Equal("B_1,,,,", listed.Name);
        }

        [Fact]
        public void AUserPauseIsStoredWithTheCauseUSER()
        {
            // Opening the DAO directly lets the test read the stored cause as text: REASON.USER is
            // stored as "USER".
            Storage.Instrument db = Storage.DAO.Open("db", NewDir(), 5, 4);
            new TestManager.TestManager(db).StatusChange(new StatusEvent(STATUS.PAUSED, REASON.USER, Start, ""));
            Assert.Equal("USER", db.SelectedTest.StatusHistory.Single().Cause);
        }

        [Fact]
        public void DeletedTestsReturnUntilTheTrashIsEmptiedAndEmptyingTheOpenTestStartsANewOne()
        {
            TestManager.TestManager tm = Open(NewDir());
            Stored(tm);
            // A second STOPPED event, one hour later, lands on the test started by Reset, so the
            // list now holds two tests.
            tm.StatusChange(new StatusEvent(STATUS.STOPPED, REASON.USER, Start.AddHours(1), ""));
            Test first = tm.TestList.First();

            Assert.Equal(DELETE_RES.Simple, tm.Delete(first));
            Assert.Single(tm.TestList);
            // Undelete restores the test from the trash, bringing the list back to two.
            tm.Undelete();
            Assert.Equal(2, tm.TestList.Count);

            tm.Delete(first);
            Assert.Equal(DELETE_RES.Ok, tm.EmptyTrash());
            tm.Delete(tm.TestList.Single());
            // This time the emptied trash held the open test, so a new test is created and the
            // status goes back to NOTSTARTED.
            Assert.Equal(DELETE_RES.GALVANOSTATIC_RESET_TEST_CREATED, tm.EmptyTrash());
            Assert.Empty(tm.TestList);
            Assert.Equal(STATUS.NOTSTARTED, tm.Status);
        }

        [Fact]
        public void AnExportedTestDeletedForGoodImportsBackOnceAndADeletedCopyIsRecovered()
        {
            string usb = NewDir();
            Directory.CreateDirectory(usb);
            string file = Path.Combine(usb, "t.XML");
            TestManager.TestManager tm = Open(NewDir());
            tm.Battery.IX["IDField"][1] = "B1";
            tm.TestSetup["T_Method"] = "CONST_I";
            tm.Results["Discharge_Time"] = TimeSpan.FromMinutes(90);
            tm.StatusChange(new StatusEvent(STATUS.RUNNING, REASON.USER, Start, "d"));
            tm.SaveSampel("U", 1000, 12.25);
            tm.StatusChange(new StatusEvent(STATUS.STOPPED, REASON.USER, Start.AddMinutes(90), ""));
            // Reset ends the test, so it shows in the list and can be exported.
            tm.Reset();
            Assert.Equal(EXPORT_RES.OK, tm.ExportXml(tm.TestList.Single(), file));
            tm.Delete(tm.TestList.Single());
            // After the trash is emptied the test is gone for good, so the import below has to
            // create it again.
            Assert.Equal(DELETE_RES.Ok, tm.EmptyTrash());

            Assert.Equal(IMPORT_RES.OK, tm.ImportXml(file));
            Test t = tm.TestList.Single();
            Testspace ts = (Testspace)t.Testspace;
            Assert.Equal(TimeSpan.FromMinutes(90), t.Duration);
            Assert.Equal("B1,,,,", t.Name);
            Assert.Equal(Start, t.Start);
            Assert.Equal("CONST_I", ts.TestSetup["T_Method"]);
            Assert.Equal(12.25, ts.Data("U").Single().d);

            // Importing the same file again is refused while the test exists. After the test is
            // deleted to the trash, the import restores it instead of adding a copy.
            Assert.Equal(IMPORT_RES.ALLREADY_EXISTING, tm.ImportXml(file));
            tm.Delete(t);
            Assert.Equal(IMPORT_RES.UNDELETED, tm.ImportXml(file));
            Assert.Single(tm.TestList);
        }

        [Fact]
        public void AFileThatIsNoTestIsRefusedAndAnImportThatDoesNotFitLeavesNothing()
        {
            string usb = NewDir();
            Directory.CreateDirectory(usb);
            string bad = Path.Combine(usb, "bad.XML"), big = Path.Combine(usb, "big.XML");
            File.WriteAllText(bad, "not a test");
            // A fresh GlobalId keeps this test apart from any other test. 40000 samples are meant
            // to be more than a size of 1 can hold.
            StringBuilder xml = new StringBuilder("<Test Version='1.0' GlobalId='" + Guid.NewGuid() + "'><Results>"
                + "<Event Time='2020-01-02T03:04:05'><Cause>USER</Cause><Details /><Event>STOPPED</Event></Event><TimeSeries ParameterName='U'>");
            for (int i = 0; i < 40000; i++)
                xml.Append("<Sample Time='" + i + "'>12.250</Sample>");
            File.WriteAllText(big, xml.Append("</TimeSeries></Results></Test>").ToString());

            TestManager.TestManager tm = Open(NewDir(), 5, 1);
            Assert.Equal(IMPORT_RES.INVALID, tm.ImportXml(bad));
            Assert.Equal(IMPORT_RES.FAILED, tm.ImportXml(big));
            // The failed import leaves neither a test nor any of its samples.
            Assert.Empty(tm.TestList);
            Assert.Equal(0, tm.SamplesStored);
        }

        [Fact]
        public void TheStoredTestsLimitIsReachedAtTheLimitPlusTheTolerance()
        {
            // With a limit of 2 and three stored tests, a tolerance of 2 is not yet reached and a
            // tolerance of 1 is. exceeded is then set to 2.
            TestManager.TestManager tm = Open(NewDir(), 2);
            for (int i = 0; i < 3; i++)
                Stored(tm);
            int exceeded = 0;
            Assert.False(tm.MaxStoredTestsReached(ref exceeded, 2));
            Assert.True(tm.MaxStoredTestsReached(ref exceeded, 1));
            Assert.Equal(2, exceeded);
        }

        [Fact]
        public void AVoltageStopLimitReachedPausesTheRunningTestForThatReason()
        {
            TestManager.TestManager tm = Open(NewDir());
            EltatixSim sim = new EltatixSim(110, 48, 30, 1, true);
            Logic logic = new Logic(sim, null, tm, true);
            // The simulator is connected after Logic is built over it. Until then waits up to 20 s
            // for the test to become startable.
            sim.Connected = true;
            // The start-up of FormBatteryView.LoadSession: a new session, nothing interrupted.
            logic.CurrentTestSessionInitialized();
            logic.TestSessionInterrupted();
            Until(() => logic.TestStartable);
            logic.StartTest();
            Assert.Equal(STATUS.RUNNING, tm.Status);

            logic.CurrentSession.LimitSettings.Voltage.Stop.Enabled = true;
            // The stop limit is enabled only once the test runs. The test then expects a pause
            // with VOLTAGE_LIMIT as the reason.
            logic.CurrentSession.LimitSettings.Voltage.Stop.Value = 200;
            Until(() => tm.Status == STATUS.PAUSED);
            Assert.Equal(REASON.VOLTAGE_LIMIT, tm.StatusHistory.Last().Reason);
            sim.Close();
        }

        // A profile test resumed after an interruption goes on in the step its elapsed time falls in.
        [Fact]
        public void AnInterruptedProfileResumesInTheStepItsElapsedTimeFallsIn()
        {
            TestManager.TestManager tm = Open(NewDir());
            EltatixSim sim = new EltatixSim(110, 48, 30, 1, true);
            Logic logic = new Logic(sim, null, tm, true);
            Profile profile = new Profile(ProfileType.IProf, tm);
            profile.Steps = 2;
            // Two steps of 10 s each. With 5 s elapsed, resumption lands in step 0, and progress
            // is 50, that is 5 of that step's 10 s.
            profile[0].Duration = profile[1].Duration = TimeSpan.FromSeconds(10);
            ProfileProcess process = new ProfileProcess(logic, profile, sim);
            process.Init(TimeSpan.FromSeconds(5));
            Assert.Equal(0, process.StepIndex);
            Assert.Equal(50, process.ProgressValue);
            sim.Close();
        }

        // The EltatixWin data file's readings end at the discharge time with the values in effect
        // then, as the sample after it lies beyond the test's end.
        [Fact]
        public void AnEltatixWinExportEndsItsReadingsWithTheValuesAtTheDischargeTime()
        {
            string dir = NewDir();
            TestManager.TestManager tm = Open(dir);
            tm.TestSetup["T_Method"] = "CONST_I";
            tm.TestSetup.IX["T_Set_Value"][0] = 5.0;
            tm.Results["Discharge_Time"] = TimeSpan.FromSeconds(10);
            tm.StatusChange(new StatusEvent(STATUS.RUNNING, REASON.USER, Start, ""));
            for (int t = 0; t <= 12; t++)
            {
                tm.SaveSampel("U", t * 1000, 12 - t * 0.1);
                tm.SaveSampel("I", t * 1000, 5.0);
                tm.SaveSampel("Q", t * 1000, 0.0);
            }
            tm.StatusChange(new StatusEvent(STATUS.STOPPED, REASON.USER, Start.AddSeconds(12), ""));
            tm.Reset();
            string file = Path.Combine(dir, "t.txt");
            // The export returns NOTAPPLICABLE here, yet still writes the file read below, with
            // readings at 2 s steps.
            Assert.Equal(TWINEXPORT_RES.NOTAPPLICABLE, tm.ExportToEltatixWin(tm.TestList.Single(), file, TimeSpan.FromSeconds(2)));
            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(1252));
            // The last reading before ENDREADINGS is at 0:00:10 with U 11.00, I 5.00 and Q 0.0.
            // The 11 s and 12 s samples lie after the discharge time.
            Assert.Equal("0:00:10\t11.00\t5.00\t0.0", lines[Array.IndexOf(lines, "ENDREADINGS") - 1]);
        }

        // Away from desktop Windows the USB drive is the folder "Hard Disk" under the root.
        [Fact]
        public void TheUsbDriveIsFoundAndItsTestFilesListed()
        {
            // "/Hard Disk" is created under the file system root, and the file is removed
            // afterwards.
            Directory.CreateDirectory("/Hard Disk");
            File.WriteAllText("/Hard Disk/usb-drive-test.XML", "<Test/>");
            TestManager.EltatixUSBHDrive usb = new TestManager.EltatixUSBHDrive();
            Assert.True(usb.HardDriveWasLocated());
            Assert.Contains(usb.EltatixFileList, f => f.FileInfo.Name == "usb-drive-test.XML");
            File.Delete("/Hard Disk/usb-drive-test.XML");
        }

        static void Until(Func<bool> condition)
        {
            // The deadline is 20 s from now. The final check evaluates the condition once more, so
            // a condition met only after the loop still passes.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(50);
            Assert.True(condition());
        }
    }
}
