using System;
using System.Collections.Generic;
using Evlevex;
using System.Security.Cryptography;
using System.Data.SqlServerCe;
using Storage;
using System.Collections;
using System.Globalization;

namespace DBStorage.Internals
{
	/// <summary>
	/// Test kept in the database. Every member reads or writes rows on each call, except Status,
	/// which is cached once read or written.
	/// </summary>
	class Test : Storage.Test
	{
		private StorageDatabase DB;
		private string statusInCache;
		private bool statusKnown = false;
		private Hashtable BagTable = new Hashtable();

		#region constructor
		/// <summary>
		/// Create a test and initialize a bag for the result 
		/// </summary>
		internal Test (StorageDatabase sdb, Guid globalId)
		{
			DB = sdb;
			Time = 0;
			// Id is read back as the largest Id in Test, so this assumes the row just inserted has
			// the highest Id.
			DB.ExecuteNonQuery("insert Test (GlobalId) values ('" + globalId.ToString() + "')");
			Id = (int) DB.ExecuteSingleValueQuery("select MAX(Id) from Test");
		}
        /// <summary>
        /// Create a new test, initialize it. If a source test id has been specified, then copy its configuration, 
        /// i.e. the parameters we read from from the O2TestPak before running the test. Test results etc are not cooopied.
        /// We recycle a time slot if one such have been created but never used. 
        /// </summary>
        /// <param name="sdb"></param>
        /// <param name="SourceId"></param>
        internal Test(StorageDatabase sdb, int? SourceId)
        {
            DB = sdb;
            Time = 0;
            // look for start up test
            object Id2 = fetchUnstarted();

            if (Id2 == null)
            {
                DB.ExecuteNonQuery("insert Test (GlobalId) values (DEFAULT)");
                Id2 = fetchUnstarted();
            }
            // Id2 should now be the lowest unused id
            Id = (int)Id2;
            // Copying is skipped when the source is the reused test itself, because the flush
            // below would first delete the very bags being copied.
            if (SourceId != null && SourceId != Id)
            {
                // Flush any data that might exist on the newly created Id 
                DB.ExecuteNonQuery("Delete Prop where Bag in (select Bag from TestBag where Test = " + Id.ToString() + ")");
                DB.ExecuteNonQuery("Delete TestBag where Test = " + Id.ToString());
                // Get the list of bags in the source test id
                List<List<Object>> dbl = DB.ExecuteQuery("Select Name from Bag as b inner join TestBag as tb on tb.Bag = b.Id where tb.Test = " + SourceId.Value.ToString() + " and b.Name != 'Results'");
                // For each bag in the source test create a bag in the new test and copy its properties
                foreach (List<Object> l in dbl)
                {
                    // Each bag gets a new Bag row. Properties are then copied by matching the
                    // source bag's name.
                    int BagId = BagUtil.Insert(DB, (string)l[0]);
                    DB.ExecuteNonQuery("Insert TestBag (Test, Bag) values(" + Id.ToString() + "," + BagId.ToString() + ")");
                    DB.ExecuteNonQuery("insert into Prop (Bag, Name, Ix, Type, Value) Select " + BagId.ToString() + ", p.Name, Ix, Type, Value from Prop as p inner join TestBag as tb on tb.Bag = p.Bag inner join Bag as b on b.Id = p.Bag where Test = " + SourceId.Value.ToString() + " and b.Name = '" + Utils.SqlEscape((string)l[0]) + "'");
                }
            }
        }
		/// <summary>
		/// Construct a test based on a TestID. That is, a test that have already been created
		/// </summary>
		/// <param name="sdb"></param>
		/// <param name="id"></param>
		internal Test(StorageDatabase sdb, int id)
		{
			DB = sdb;
			Id = id;
		}
		/// <summary>
		/// Construct a test based on testid. The settings are not used.
		/// </summary>
		/// <param name="sdb"></param>
		/// <param name="id"></param>
		/// <param name="settings"></param>
		internal Test(StorageDatabase sdb, int id, List<ConfigParameter> settings)
			: this(sdb, id)
		{
		}

		#endregion

		public Guid GlobalId
		{
			get
			{
				Guid guid = (Guid)DB.ExecuteSingleValueQuery("Select GlobalId from Test where Id = " + Id.ToString());
				return guid;

			}
			set
			{
				DB.ExecuteNonQuery("Update Test set GlobalId = '" + value.ToString() + "' where Id = " + Id.ToString());
			}
		}

		public override string ToString()
		{
			return "Id: " + Id.ToString() + ", GlobalId: " + GlobalId.ToString();
		}

		/// <summary>
		/// Returns the Id of a test with no TestEvent rows and no Deleted mark, or null when none
		/// exists.
		/// </summary>
		public object fetchUnstarted()
		{
			return DB.ExecuteSingleValueQuery("select Id from Test left outer join TestEvent as ts on ts.Test = Id where Test is NULL and Deleted is NULL");
		}
		
		#region Data members

		#region query properties
		public int Id
		{
			get;
			private set;
		}
		public int Time
		{
			get;
			set;
		}
		#endregion

		#region NamedFieldReaderWriter and NamedFieldIndexReaderWriter wrapper
		/// <summary>
		/// NamedFieldReaderWriter-mask on SDC
		/// </summary>
		/// <param name="bagName"></param>
		/// <returns></returns>
		public NamedFieldIndex TestBag(string bagName)
		{
			// Wrappers are cached per bag name for the life of this object, so repeated calls
			// share one wrapper.
			PropWrapper pw = (PropWrapper)BagTable[bagName];

			if (pw == null)
			{
				pw = new PropWrapper(DB, bagName, Id);
				BagTable.Add(bagName, pw);
			}
			return pw.Fix;


		}
		#endregion

		public string Status
		{
			get
			{
				if (!statusKnown)
				{
					statusInCache = (string)TopStatus("Event");
					statusKnown = true;
				}

				return statusInCache;
			}
		}
		public DateTime LastStatusTime
		{
			get
			{
				// The current time while no event has been saved, as the non-persistent test gives.
				return TopStatus("Time") as DateTime? ?? DateTime.Now;
			}
		}

		private object TopStatus(string col)
		{
			// col is pasted into the SQL as a column name. Callers here pass only "Event" or
			// "Time".
			return DB.ExecuteSingleValueQuery("select top(1) " + col + " from TestEvent where Test = " + Id.ToString() + " order by Time desc");

		}

		public List<TestEvent> StatusHistory
		{
			get
			{
				List<TestEvent> ret = new List<TestEvent>();
				string sql = "select Event, Cause, Details, Time from TestEvent where Test = " + Id.ToString() + " order by Time";

				List<List<Object>> rs = DB.ExecuteQuery(sql);
				if (rs != null)
				{
					foreach (List<object> row in rs)
					{
						ret.Add(new TestEvent((string)row[0], (string)row[1], (string)row[2], (DateTime)row[3]));
						// Rows come oldest first, so after the loop the cache holds the newest
						// event.
						statusKnown = true;
						statusInCache = (string)row[0];
					}
				}
				return ret;
			}
		}

		public void SaveEvent(TestEvent se)
		{
			// No column list is given, so the values must follow the table's column order: Test,
			// Event, Cause, Details, Time. The "s" format drops fractions of a second.
			string sql = "insert TestEvent values(" +
				Id.ToString() + ", '" +
				Utils.SqlEscape(se.Event) + "', '" +
				Utils.SqlEscape(se.Cause) + "', '" +
				Utils.SqlEscape(se.Details) + "', '" +
				se.TimeStamp.ToString("s", CultureInfo.InvariantCulture) +
				"')";
			DB.ExecuteNonQuery(sql);
			statusInCache = se.Event;
			statusKnown = true;

		}
		/// <summary>
		/// This is really just for switching e.g. inactive to completed
		/// </summary>
		/// <param name="lastEv"></param>
		/// <param name="newEv"></param>
		public void UpdateLastEvent(string lastEv, string newEv)
		{
			// Renames only the newest event named lastEv. Later events with other names are not
			// touched.
			string sql = "update TestEvent set Event = '" + Utils.SqlEscape(newEv) + "' where Test = " + Id.ToString() +
				" and Event = '" + Utils.SqlEscape(lastEv) + "' and Time in (select top(1) Time from TestEvent where Test = " + Id.ToString() +
				" and Event = '" + Utils.SqlEscape(lastEv) + "' order by Time Desc)";
			DB.ExecuteNonQuery(sql);
			statusKnown = false;
		}


		public void SaveSampel(string parameter, int time, double value)
		{
			string strValue = string.Empty;
			// NaN and infinities are stored as NULL. Data and LastSample skip NULL values.
			if (Double.IsInfinity(value) || Double.IsNaN(value))
			{
				strValue = "NULL";
			}
			else
			{
				// Invariant culture keeps a dot as the decimal separator, e.g. 1.5 and never 1,5.
				strValue = "'" + value.ToString(CultureInfo.InvariantCulture.NumberFormat) + "'";
			}

			string sql = "insert TestSample values(" +
				Id.ToString() + ", '" +
				Utils.SqlEscape(parameter) + "', " +
				strValue + ", " +
				time.ToString() + ")";
			DB.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// In order to avoid gaps in the plots of the different variables, we need to 
		/// fill a few gaps
		/// </summary>
		/// <param name="time"></param>
		public void InsertEndSamples(int time)
		{
			// Repeats each parameter's latest value at the given time so that all series end
			// together. Example: last sample at 90 and time 100 gives a copy at 100.
			List<List<Object>> rs = DB.ExecuteQuery("Select distinct Name from TestSample where Test = " + Id.ToString());
			foreach (List<Object> row in rs)
			{
				string param = (string)row[0];

				List<List<object>> vvector = DB.ExecuteQuery("Select Top(1) Value, Time from TestSample where Test = " + Id.ToString() + " and Name = '" + Utils.SqlEscape(param) + "' order by Time desc");
				// A parameter already sampled at or after time gets nothing. A NULL latest value
				// becomes NaN and is stored as NULL again.
				if ((int)vvector[0][1] < time)
				{
					double value = vvector[0][0] is DBNull ? double.NaN : (double)vvector[0][0];
					SaveSampel(param, time, value);
				}
			}
		}

		#endregion
		public List<intDouble> Data(string parameter)
		{
			string sql = "select Time, Value from TestSample where Test = " + Id.ToString() + " and Name = '" + Utils.SqlEscape(parameter) + "' order by Time";
			List<List<Object>> res = DB.ExecuteQuery(sql);
			List<intDouble> ret = new List<intDouble>();

			// NULL values are skipped, so the list can be shorter than the number of rows.
			foreach (List<Object> row in res)
				if (!(row[1] is DBNull))
				{
					ret.Add(new intDouble((int)row[0], (double)row[1]));
				}

			return ret;
		}

		/// <summary>
		/// Highest index of the open cell voltages stored for this test, 0 if there are none
		/// </summary>
		public int MeasuredCells
		{
			get
			{
				// Any failure, including a result that is not a 16-bit value, gives 0.
				string sql = "select Max(Ix) from Prop as p inner join Bag as b on b.Id = p.Bag inner join TestBag as tb on tb.Bag = p.Bag inner join Test as t on t.Id = tb.Test where p.Name = 'OpenCellVoltage' and t.Id = " + Id.ToString();
				try
				{
					short res = (short)DB.ExecuteSingleValueQuery(sql);
					return res;
				}
				catch (Exception e)
				{
					return 0;
				}
			}
		}

		public List<intDouble> LastSample(string parameter)
		{
			List<intDouble> ret = new List<intDouble>();
			string sql = "select Top(1) Time, Value from TestSample where Test = " + Id.ToString() + " and Name = '" + Utils.SqlEscape(parameter) + "' order by Time desc";
			try
			{
				List<List<object>> res = DB.ExecuteQuery(sql);
				// Empty when there is no sample or the latest value is NULL. Errors also give an
				// empty list.
				if (res.Count > 0 && !(res[0][1] is DBNull))
				{
					ret.Add(new intDouble((int)res[0][0], (double)res[0][1]));
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}
			return ret;
		}

	}
}
