/*
 * Implements Storage.Instrument on top of one StorageDatabase. Tests live in the Test table, their
 * property bags in Bag, TestBag and Prop, and their samples and events in TestSample and
 * TestEvent. Tests are soft-deleted by stamping Deleted. They are removed for good by EmptyTrash
 * or by DeleteTest with permanent set. NewTest(int?) and OpenTest(int) remember the returned Test
 * in selectedTest, which SelectedTest and TestsStored then read. Machine-wide bags are cached per
 * name as PropWrapper objects, and Export gathers one test's props, events and sample series into
 * a TestPak.
 */
using System;
using System.Collections.Generic;
using Evlevex;
using Storage;
using System.Collections;
using System.Globalization;

namespace DBStorage.Internals
{
    internal class Instrument : Storage.Instrument
    {
        /// <summary>
        /// Module tag passed to Logger.Write when EmptyTrash fails.
        /// </summary>
        string logMod = "DBIns";
        StorageDatabase db = null;
        /// <summary>
        /// Set only by NewTest(int?), OpenTest(int) and the SelectedTest getter; the other NewTest
        /// and OpenTest overloads leave it unchanged.
        /// </summary>
        Test selectedTest = null;
        /// <summary>
        /// Cache of PropWrapper objects keyed by machine bag name; it is read and filled only
        /// inside the lock in MachineBag.
        /// </summary>
        Hashtable bagTable = new Hashtable();

        internal Instrument(string name, string path, int size, int testsMax, StorageDatabase.creationMode mode)
        {
            // The field is static, so every StorageDatabase shares the testsMax of the Instrument
            // constructed last.
            StorageDatabase.MaxAllowedTestsToStore = testsMax;
            db = new StorageDatabase(name, path, size, mode);
        }

        /// <summary>
        /// This overload takes testsMax before size, while the main constructor takes size first;
        /// the chained call passes them back in the main constructor's order.
        /// </summary>
        internal Instrument(string name, string path, int testsMax, int size)
            : this(name, path, size, testsMax, StorageDatabase.creationMode.CreateIfNeeded)
        {
        }

        public Storage.Test NewTest(Guid globalId)
        {
            // Unlike NewTest(int?), this does not make the new test the selected one.
            return new Test(db, globalId);
        }

        public Storage.Test NewTest(int? SourceId)
        {
            return selectedTest = new Test(db, SourceId);
        }

        public Storage.Test OpenTest(int Id)
        {
            // Test on deleted tests
            if (db.ExecuteSingleValueQuery("select Id from Test where Id = " + Id.ToString() + " and Deleted is NULL") == null)
            {
                // Selected test will be new if someone requets the selectedTest while we are waiting for the 
                // opened test to be inserted. This causes the insert statement for the new test to be generated.
                // Later this test may be used to open another test, which will then again cause a new test to
                // be inserted, effectivly vasteing the space used by the first inserted test.
                // We therefore need to use the opened test as selectedTest if the opened test has an illegal value.
                return selectedTest = new Test(db, null);
            }
            return  selectedTest = new Test(db, Id);
        }

        public Storage.Test OpenTest(int Id, List<ConfigParameter> p)
        {
            // Opens the test with the given parameters but does not make it the selected test.
            return new Test(db, Id, p);
        }

        public int? TestId(Guid globalId)
        {
            // Null when no row has this GlobalId. Soft-deleted tests are matched too, since
            // Deleted is not filtered here.
            int? testid = (int?)db.ExecuteSingleValueQuery("Select Id from Test where GlobalId = '" + globalId.ToString() + "'");
            return testid;
        }

        public bool IsDeleted(int TestId)
        {
            // True only for an existing test with a Deleted stamp; an Id with no row gives false.
            object d = db.ExecuteSingleValueQuery("Select Id from Test where Id = " + TestId.ToString() + " and Deleted is not null");
            return d != null;
        }

        public void UndeleteTest(int Id)
        {
            db.ExecuteNonQuery("Update Test set Deleted = null where Id = " + Id.ToString());
        }

        public void Undelete()
        {
            // Restores every soft-deleted test at once.
            db.ExecuteNonQuery("Update Test set Deleted = null where Deleted is not null");
        }

        public bool EmptyTrash(ref int selectedId)
        {
            try
            {
                // All Ids are read into a list first, so the reader is closed before the deletes
                // run.
                List<int> deletedTestIdReader = db.ExecuteSingleValueTypeListQuery<int>("select Id from  Test where Deleted is not null");

                foreach (int TestId in deletedTestIdReader)
                {
                    PermanentlyDeleteTest(TestId);

                    // The caller's selection is cleared to 0 when the selected test was one of
                    // those removed.
                    if (selectedId == TestId)
                        selectedId = 0;
                }

                return true;
            }
            catch (Exception e)
            {
                // Tests removed before the failure stay removed; the caller only gets false.
                Logger.Write(logMod, Evlevex.Logger.LogLevel.error, "Failed to Empty Trash", e);
            }

            return false;
        }

        /// <summary>
        /// Removes a test and everything linked to it. For each of its bags, the Prop rows go
        /// first, then the TestBag link, then the Bag, all in one transaction. Samples, events and
        /// finally the Test row itself are then deleted as separate commands.
        /// </summary>
        void PermanentlyDeleteTest(int Id)
        {
            string sTestId = Id.ToString();
            List<string> cmds = new List<string>();

            // delete the bags and all props of the bags as well as the links
            List<int> bagIds = db.ExecuteSingleValueTypeListQuery<int>("select Bag from TestBag where Test = " + sTestId);
            foreach (int bagId in bagIds)
            {
                cmds.Add("delete Prop where Bag = " + bagId);
                cmds.Add("delete TestBag where Bag = " + bagId);
                cmds.Add("delete Bag where Id = " + bagId);
            }

            db.ExecuteTransaction(cmds);

            // These commands run outside the transaction above, so a failure here comes after the
            // bag deletes have already been committed.
            cmds = new List<string> { "delete TestSample  where Test = " + sTestId, "delete TestEvent  where Test = " + sTestId };
            cmds.Add("delete Test where Id = " + sTestId);

            foreach (string cmd in cmds)
            {
               db.ExecuteNonQuery(cmd);
            }
        }

        public void DeleteTest(int Id, bool permanent)
        {
            if (permanent)
            {
                PermanentlyDeleteTest(Id);
            }
            else
            {
                // The soft-delete stamp is the local time as DateTime.ToString() text; elsewhere
                // only whether Deleted is null is checked.
                db.ExecuteNonQuery("update Test set Deleted = '" + System.DateTime.Now.ToString() + "' where Id = " + Id.ToString());
            }
        }

        public void ClearMachineBag(string bagName)
        {
            // Only the Prop rows are deleted; the Bag and MachineBag rows stay, so a cached
            // PropWrapper keeps a valid BagId.
            db.ExecuteNonQuery("delete Prop where bag in (select mb.Bag "
                + " from MachineBag as mb inner join Bag as b on b.Id = mb.Bag where b.Name = '" + StorageDatabase.Quote(bagName) + "')");
        }

        /// <summary>
        /// Returns the field accessor for a machine bag. On first use it builds a PropWrapper,
        /// which creates the bag rows if none exist. The lock keeps two threads from both adding
        /// the same name, which would make Hashtable.Add throw.
        /// </summary>
        public Evlevex.NamedFieldIndex MachineBag(string bagName)
        {
            lock(bagTable)
            {
                PropWrapper pw = (PropWrapper)bagTable[bagName];

                if (pw == null)
                {
                    pw = new PropWrapper(db, bagName);
                    bagTable.Add(bagName, pw);
                }

                return pw.Fix;
            }
        }

        public DateTime? Heartbeat
        {
            get
            {
                return (DateTime?)db.ExecuteSingleValueQuery("Select Heartbeat from DbInfo");
            }
            set
            {
                // Writes the time in the sortable "s" form with invariant culture, or SQL null.
                // With no where clause, every DbInfo row is updated.
                db.ExecuteNonQuery("Update DbInfo set Heartbeat = " + (value != null ? "'" + ((DateTime)value).ToString("s", CultureInfo.InvariantCulture) + "'" : "null"));
            }
        }

        public List<ConfigParameter> TestFields()
        {
            List<ConfigParameter> fields = new List<ConfigParameter>();
            // The inner join to TestEvent keeps only tests that have at least one event; rows come
            // ordered by test, bag, property and Ix.
            string sqlCmd = "select t.Id, b.Name, p.Name, Ix, Type, Value "
                + " from Prop as p "
                + " inner join Bag as b on b.Id = p.Bag "
                + " inner join TestBag as tb on tb.Bag = b.Id "
                + " inner join Test as t on t.Id = tb.Test "
                + " inner join TestEvent as te on te.Test = t.Id where t.Deleted is null"  // inner join avoids empty entries in the list
                + " order by  t.Id, b.Name, p.Name, p.Ix";
            List<List<object>> records = db.ExecuteQuery(sqlCmd);

            foreach (List<object> rec in records)
            {
                int testId = (int)rec[0];
                string bagName = (string)rec[1];
                string propName = (string)rec[2];
                // Ix is read as short, the type the column returns, and widened. DBNull marks a
                // property stored without an index.
                int? ix = (rec[3] is DBNull) ? null : (int?)(short)rec[3];
                string type = (string)rec[4];
                string sVal = (string)rec[5];
                object val = null;

                try
                {
                    // Turns the stored text back into a value of the type named in the Type
                    // column; conversion errors propagate to the caller.
                    val = Utils.ValueStrToObject(sVal, type);
                }
                catch (Exception e)
                {
                    throw e;
                }


                fields.Add(new ConfigParameter(testId, bagName, ix, propName, type, val));
            }

            return fields;
        }

        public TestPak Export(int Id)
        {
            // Stays null when the test does not exist or is soft-deleted.
            TestPak pak = null;

            string mCmd = "select GlobalId from Test where Id = " + Id.ToString() + " and Deleted is null";
            object globalId = db.ExecuteSingleValueQuery(mCmd);
            if (globalId != null)
            {
                pak = new TestPak((Guid)globalId);

                string sqlCmds = "select b.Name, p.Name, Ix, Type, Value "
                    + "from Prop as p "
                    + "inner join Bag as b on b.Id = p.Bag "
                    + "inner join TestBag as tb on tb.Bag = b.Id "
                    + "inner join Test as t on t.Id = tb.Test "
                    + "where t.Id = " + Id.ToString() + " and t.Deleted is null"
                    + " order by t.Id, b.Name, p.Name, p.Ix";
                List<List<object>> records = db.ExecuteQuery(sqlCmds);

                foreach (List<object> rec in records)
                {
                    string bagName = (string)rec[0];
                    string propName = (string)rec[1];
                    int? ix = (rec[2] is DBNull) ? null : (int?)(short)rec[2];
                    string type = (string)rec[3];
                    string sVal = (string)rec[4];

                    try
                    {
                        object val = Utils.ValueStrToObject(sVal, type);
                        // Exported parameters carry test id 0 instead of the local Id, since the
                        // pak is identified by its GlobalId.
                        pak.testparam.Add(new ConfigParameter(0, bagName, ix, propName, type, val));
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }


                sqlCmds = "select Event, Cause, Details, Time from TestEvent where Test = " + Id.ToString() + " order by Time";
                records = db.ExecuteQuery(sqlCmds);

                foreach (List<object> rec in records)
                {
                    // Events are added in Time order, as the query sorts them.
                    pak.tevent.Add(new TestEvent((string)rec[0], (string)rec[1], (string)rec[2], (DateTime)rec[3]));
                }


                // One SampleSerie is built per distinct sample name; its samples are then fetched
                // with a separate query per name.
                sqlCmds = "select distinct Name from TestSample where Test = " + Id.ToString() + " order by Name";
                records = db.ExecuteQuery(sqlCmds);

                foreach (List<object> rec in records)
                {
                    string name = (string)rec[0];
                    List<Sample> samples = new List<Sample>();

                    SampleSerie ss = new SampleSerie(name, samples);
                    pak.sample.Add(ss);

                    List<List<object>> smpls = db.ExecuteQuery("Select Value, Time from TestSample where Test = " + Id.ToString() + " and Name = '" + StorageDatabase.Quote(name) + "' order by Time");
                    foreach (List<object> smpl in smpls)
                    {
                        try
                        {
                            // Value is cast to double and Time to int; a row that fails either
                            // cast is skipped.
                            Sample s = new Sample((double)smpl[0], (int)smpl[1]);

                            ss.Sample.Add(s);
                        }
                        catch (Exception e)
                        {
                            e.ToString();
                        }
                    }
                }
            }

            return pak;
        }

        public Storage.Test SelectedTest
        {
            get
            {
                // With nothing selected, NewTest(null) creates a test and stores it in
                // selectedTest, so later reads return that same object.
                return selectedTest ?? (Test)this.NewTest(null);
            }
        }

        public void BeginTrasaction()
        {
            // Uses the single transaction field of StorageDatabase, so only one such transaction
            // can be open at a time.
            db.BeginTransaction();
        }

        public void ComittTransaction()
        {
            db.ComittTransaction();
        }

        public void RollbackTransaction()
        {
            db.RollbackTransaction();
        }

        public int SamplesStored
        {
            get
            {
                return db.SamplesStored;
            }
        }

        public int MaxSamples
        {
            get
            {
                return db.MaxSamples;
            }
        }

        public int TestsStored
        {
            get
            {
                // Counts Test rows whose Deleted is NULL, which includes the selected test once it
                // has a row.
                int ut = db.TestsStored;
                // One is subtracted when the selected test's fetchUnstarted() returns non-null.
                // For example, with 5 undeleted rows this property gives 4.
                int fetchUnstarted = selectedTest != null ? (selectedTest.fetchUnstarted() == null ? 0 : 1) : 0;
                return ut - fetchUnstarted;
            }
        }

        public int MaxAllowedTestsInStorage
        {
            get
            {
                // Reads the static value set by the most recently constructed Instrument.
                return StorageDatabase.MaxAllowedTestsToStore;
            }
        }
    }
}
