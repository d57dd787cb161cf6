/*
 * Declares the storage contract for an instrument and the plain data types passed through it.
 * Instrument creates, opens, deletes and exports tests, holds machine bags and transaction calls,
 * and reports storage counts. ConfigParameter, TestEvent, Sample, SampleSerie and TestPak carry
 * settings, status events and samples between callers and an implementation.
 */
using System;
using System.Collections.Generic;
using Evlevex;
using Storage.Common;

namespace Storage
{
	/// <summary>
	/// A mutable struct with public fields, so each assignment or argument passes an independent
	/// copy; IX may be null.
	/// </summary>
	public struct ConfigParameter
	{
		public ConfigParameter (int testid, string bag, int? ix, string name, string type, object val)
		{
			TestID = testid;
			Bag = bag;
			IX = ix;
			Name = name;
			Type = type;
			Value = val;
		}
		public int TestID;
		public string Bag;
		public string Name;
		public int? IX;
		public string Type;
		public Object Value;
	}

	public class TestEvent
	{
		public string Event
		{
			get;
			private set;
		}
		public string Cause
		{
			get;
			private set;
		}
		public string Details
		{
			get;
			private set;
		}
		public DateTime TimeStamp
		{
			get;
			private set;
		}
		/// <summary>
		/// Details is set to an empty string, not null, when none is given.
		/// </summary>
		public TestEvent(string tEvent, string cause, DateTime timeStamp)
		{
			Event = tEvent;
			Cause = cause;
			Details = "";
			TimeStamp = timeStamp;
		}
		public TestEvent(string tEvent, string cause, string details, DateTime timeStamp)
		{
			Event = tEvent;
			Cause = cause;
			Details = details;
			TimeStamp = timeStamp;
		}

	}

	public class Sample
	{
		public double Value
		{
			get;
			private set;
		}
		public int Time
		{
			get;
			private set;
		}
		public Sample(double v, int t)
		{
			Value = v;
			Time = t;
		}
	}
	/// <summary>
	/// Keeps the given list itself, not a copy, so later changes to that list show here.
	/// </summary>
	public class SampleSerie
	{
		public string Name
		{
			get;
			private set;
		}
		public List<Sample> Sample
		{
			get;
			private set;
		}
		public SampleSerie(string name, List<Sample> s)
		{
			Name = name;
			Sample = s;
		}
	}
	public interface Instrument
	{
		Test NewTest(Guid globalId);
		/// <summary>
		/// Creates a test, for now with default settings
		/// </summary>
		/// <returns></returns>
		Test NewTest(int? SourceId);
		Test OpenTest(int Id);
		Test OpenTest(int Id, List<ConfigParameter> p);
		int? TestId(Guid globalId);

		bool IsDeleted(int TestId);

		void DeleteTest(int Id, bool permanent);
		void UndeleteTest(int Id);
		void Undelete();
		bool EmptyTrash(ref int selectedId);

		void ClearMachineBag(string bagName);
		NamedFieldIndex MachineBag(string bagName);
		DateTime? Heartbeat { get; set; }
		List<ConfigParameter> TestFields();

		TestPak Export(int Id);

		Test SelectedTest
		{
			get;
		}

		void BeginTrasaction();
		void ComittTransaction();
		void RollbackTransaction();

		int SamplesStored
		{
			get;
		}
		int MaxSamples
		{
			get;
		}
		int TestsStored
		{
			get;
		}
		int MaxAllowedTestsInStorage
		{
			get;
		}
	}

	/// <summary>
	/// GlobalId is fixed at construction, while the three public lists start empty for callers to
	/// fill.
	/// </summary>
	public class TestPak
	{
		public TestPak(Guid g)
		{
			GlobalId = g;
		}
		public Guid GlobalId
		{
			get;
			private set;
		}
		public List<ConfigParameter> testparam = new List<ConfigParameter>();
		public List<TestEvent> tevent = new List<TestEvent>();
		public List<SampleSerie> sample = new List<SampleSerie>();
	}
}
