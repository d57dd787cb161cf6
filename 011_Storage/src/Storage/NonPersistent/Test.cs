/*
 * Holds one test in memory: an id from a process-wide counter, admin and setting values in two
 * TableIx stores, and the status events saved so far. The admin and setting wrappers forward to
 * reader and writer methods that map non-indexed access to index 0. Status and LastStatusTime both
 * read the most recently added event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evlevex;

namespace Storage.NonPersistent
{
	class Test : Storage.Test
	{
		/// <summary>
		/// Shared by every instance and incremented before it is read, so the first test gets Id 1,
		/// the second Id 2, and so on.
		/// </summary>
		static int testCounter;
		private int testId;
		Storage.Common.NamedField admin, setting;
		Storage.Common.NamedIndex adminIx, settingIx;
		TableIx AdminTable, SettingTable;

		/// <summary>
		/// Events in the order SaveEvent added them; the last one added counts as current, whatever
		/// its timestamp.
		/// </summary>
		List<TestEvent> StateChange;
		System.Collections.Hashtable DataTable;

		#region ConstructorRelated

		internal Test()
		{
			testId = ++testCounter;
			admin = new Storage.Common.NamedField(AdminReader, AdminWriter);
			setting = new Storage.Common.NamedField(SettingReader, SettingWriter);
			adminIx = new Storage.Common.NamedIndex(AdminReaderIx, AdminWriterIx);
			settingIx = new Storage.Common.NamedIndex(SettingReaderIx, SettingWriterIx);
			AdminTable = new TableIx();
			SettingTable = new TableIx();


			StateChange = new List<TestEvent>();
			DataTable = new System.Collections.Hashtable();

		}


		#region Settings functions

		/// <summary>
		/// Uses index 0, the same slot that SettingReaderIx(name, 0) reads.
		/// </summary>
		Object SettingReader(string FieldName)
		{
			return SettingReaderIx(FieldName, 0);
		}
		void SettingWriter(string FieldName, object value)
		{
			SettingWriterIx(FieldName, value, 0);
		}

		Object SettingReaderIx(string FieldName, short ix)
		{
			return SettingTable.ReadIx(FieldName, ix);
		}

		void SettingWriterIx(string FieldName, Object value, short ix)
		{
			SettingTable.WriteIx(FieldName, value, ix);
		}


		#endregion settings

		#region Admin functions
		/// <summary>
		/// Same index-0 mapping as the setting functions, but over AdminTable.
		/// </summary>
		Object AdminReader(string FieldName)
		{
			return AdminReaderIx(FieldName, 0);
		}
		void AdminWriter(string FieldName, object value)
		{
			AdminWriterIx(FieldName, value, 0);
		}

		Object AdminReaderIx(string FieldName, short ix)
		{
			return AdminTable.ReadIx(FieldName, ix);
		}

		void AdminWriterIx(string FieldName, Object value, short ix)
		{
			AdminTable.WriteIx(FieldName, value, ix);
		}


		#endregion admin
		#endregion

		public int Id
		{
			get
			{
				return testId;
			}
		}
		public int Time
		{
			get;
			set;
		}

		#region NamedFieldReaderWriter and NamedFieldIndexReaderWriter

		public NamedFieldIndex TestBag(string bagName)
		{
			throw new NotImplementedException();
		}

		#endregion

		public string Status
		{
			get
			{
				// With no events yet, the status is null.
				if (StateChange.Count > 0)
					return StateChange.Last().Event;
				return null;
			}
		}
		public DateTime LastStatusTime
		{
			get
			{
				// Without events this is the current time, so repeated calls return different
				// values.
				if (StateChange.Count > 0)
					return StateChange.Last().TimeStamp;
				return DateTime.Now;
				
			}

		}

		/// <summary>
		/// Appended without checking its timestamp against earlier events.
		/// </summary>
		public void SaveEvent(TestEvent se)
		{
			StateChange.Add(se);
		}

		public void UpdateLastEvent(string lastEv, string newEv)
		{
		}


		public List<intDouble> Data(string parameters)
		{
			throw new NotImplementedException();
		}

		public int MeasuredCells
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public List<Evlevex.intDouble> LastSample(string parameter)
		{
			throw new NotImplementedException();
		}

		public void SaveSampel(string parameter, int time, double value)
		{
			throw new NotImplementedException();
		}

		public void InsertEndSamples(int time)
		{
		}

		public List<Storage.TestEvent> StatusHistory
		{
			get
			{
				throw new NotImplementedException();
			}
		}
	}
}
