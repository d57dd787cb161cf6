/*
 * Keeps tests and configuration in memory for an instrument. Tests made by either NewTest overload
 * go into one list that OpenTest searches by Id, and the test made by NewTest(int?) or found by
 * OpenTest becomes SelectedTest. Configuration values live in a TableIx, reached through
 * NamedField and NamedIndex wrappers built over this class's reader and writer methods.
 */
using System;
using System.Collections.Generic;
using Evlevex;

namespace Storage.NonPersistent
{
	class Instrument : Storage.Instrument
	{
		/// <summary>
		/// Every test created here, in creation order; this is the list OpenTest searches.
		/// </summary>
		List<Test> testList;
		Storage.Common.NamedField systemConfig;
		Storage.Common.NamedIndex systemConfigIx;
		TableIx ConfigSettings;
		Test selectedTest;

		internal Instrument()
		{
			testList = new List<Test>();
			ConfigSettings = new TableIx();
			systemConfig = new Storage.Common.NamedField(ConfigReader, ConfigWriter);
			systemConfigIx = new Storage.Common.NamedIndex(ConfigReaderIx, ConfigWriterIx);
		}

		#region Config functions

		/// <summary>
		/// Non-indexed access uses index 0, so a field written without an index reads back through
		/// index 0, and the other way round.
		/// </summary>
		Object ConfigReader(string FieldName)
		{
			return ConfigReaderIx(FieldName, 0);
		}
		void ConfigWriter(string FieldName, object value)
		{
			ConfigWriterIx(FieldName, value, 0);
		}

		Object ConfigReaderIx(string FieldName, short ix)
		{
			return ConfigSettings.ReadIx(FieldName, ix);
		}

		void ConfigWriterIx(string FieldName, Object value, short ix)
		{
			ConfigSettings.WriteIx(FieldName, value, ix);
		}

		#endregion config

		public DateTime? Heartbeat
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Unlike the other overload, this leaves SelectedTest unchanged.
		/// </summary>
		public Storage.Test NewTest(Guid globalId)
		{
			Test test = new Test();
			testList.Add(test);
			return test;
		}

		public Storage.Test NewTest(int? SourceId)
		{
			selectedTest = new Test();
			testList.Add(selectedTest);
			return selectedTest;
		}

		/// <summary>
		/// Linear search by Id. A match also becomes SelectedTest, while no match returns null and
		/// leaves the selection as it was.
		/// </summary>
		public Storage.Test OpenTest(int Id)
		{
			foreach (Test t in testList)
			{
				if (t.Id == Id)
					return selectedTest = t;
			}
			return null;
		}

		public int? TestId(Guid globalId)
		{
			return null;
		}

		public bool IsDeleted(int TestId)
		{
			return false;
		}

		public void UndeleteTest(int Id)
		{
		}

		public void Undelete()
		{
		}

		public bool EmptyTrash(ref int selectedId)
		{
			return true;
		}

		public void DeleteTest(int Id, bool permanent)
		{
			throw new NotImplementedException();
		}

		public void ClearMachineBag(string bagName)
		{
			throw new NotImplementedException();
		}

		public NamedFieldIndex MachineBag(string bagName)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Null until NewTest(int?) is called or OpenTest finds a test.
		/// </summary>
		public Storage.Test SelectedTest
		{
			get
			{
				return selectedTest;
			}
		}

		public Storage.Test OpenTest(int Id, List<ConfigParameter> p)
		{
			throw new NotImplementedException();
		}

		public List<ConfigParameter> TestFields()
		{
			throw new NotImplementedException();
		}

		public TestPak Export(int Id)
		{
			throw new NotImplementedException();
		}

		public void BeginTrasaction()
		{
			throw new NotImplementedException();
		}

		public void ComittTransaction()
		{
			throw new NotImplementedException();
		}

		public void RollbackTransaction()
		{
			throw new NotImplementedException();
		}

		public int SamplesStored
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public int MaxSamples
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public int TestsStored
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public int MaxAllowedTestsInStorage
		{
			get
			{
				throw new NotImplementedException();
			}
		}
	}
}
