/*
 * Wraps a stored test record so it can be handled as a test. It exposes the record's Settings,
 * Battery and Results bags, takes the start time from the first status event, takes the duration
 * from the results, builds a filename from the battery IDs, and orders tests by start time. Every
 * value is read from the wrapped source on each access, so nothing is cached.
 */
namespace TestManager
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using LogicPart;
    using Evlevex;
    using Storage;
    using EltatixStorage;

    public class TestManagerTest : EltatixStorage.Test, IComparable
    {
        #region Properties
        public Storage.Test source { get; private set; }
        #endregion

        #region Construuctors
        public TestManagerTest(Storage.Test t)
        {
            this.source = t;
        }
        #endregion

        #region Accessors
        public NamedFieldIndex Setup
        {
            get { return source.TestBag("Settings"); }
        }
        public NamedFieldIndex Battery
        {
            get { return source.TestBag("Battery"); }
        }
        public NamedFieldIndex Results
        {
            get { return source.TestBag("Results"); }
        }
        public DateTime Start
        {
            get 
            {
                // With no status events the start falls back to 1 January 1980, so such tests sort
                // before dated ones in CompareTo.
                return source.StatusHistory.Count > 0 ? source.StatusHistory[0].TimeStamp : new DateTime(1980, 1, 1);
            }
        }
        public TimeSpan Duration
        {
            get
            {
                // A missing Discharge_Time entry gives TimeSpan.Zero.
                return (TimeSpan)(((NamedField)Results)["Discharge_Time"] ?? TimeSpan.Zero);
            }
        }
        public object Testspace
        {
            get { return new TestAccessor(this.source); }
        }
        private List<StatusEvent> StatusHistory
        {
            get
            {
                List<TestEvent> all = source.StatusHistory;
                List<StatusEvent> results = new List<StatusEvent>();
                // Each event's Event and Cause text is parsed case-insensitively into STATUS and
                // REASON, and text matching no member makes Enum.Parse throw.
                foreach (var item in all)
                    results.Add(new StatusEvent(
                        (STATUS)Enum.Parse(typeof(STATUS), item.Event, true),
                        (REASON)Enum.Parse(typeof(REASON), item.Cause, true),
                        item.TimeStamp, item.Details));
                return results;
            }
        }
        #endregion
        /// <summary>
        /// Create a safe filename from the test name which is the list of main battery IDs. 
        /// </summary>
        public new string Name { get { 
            string name = "";
            // Joins IDField slots 1 to 4, each followed by a comma, and a null slot adds only the
            // comma. For example, IDs "A 1" and "B2" with two empty slots give "A_1,B2,,," once
            // spaces become underscores.
            for (short i = 1; i <= 4; i++)
                name = name + (string)(Battery.IX["IDField"][i] ?? "")+",";
            return CreateSafeFilename(name.Replace(" ", "_")); } }
        public string CreateSafeFilename(string fileName)
        {
          string safeFileName = fileName;
          // Invalid file name characters, including directory separators, are replaced.
          foreach ( char c in Path.GetInvalidFileNameChars() )
            safeFileName = safeFileName.Replace(c, '_');
          return safeFileName;
        }

        /// <summary>
        /// Compare tests by chronological order
        /// </summary>
        public int CompareTo(object obj)
        {
            // obj must be a TestManagerTest, because any other type makes this cast throw.
            TestManagerTest test = (TestManagerTest)obj;
            return this.Start.CompareTo(test.Start);
        }
    }
}
