/*
 * Declares the data contract of a test. Testspace exposes setup, battery and result field indexes,
 * the status history, timing and sample series; Workspace adds system configuration, run status,
 * sample and test storage counts, and reset. LimitSettings reads and writes its limits through
 * TestSetup's string indexer.
 */
using System;
using System.Collections.Generic;
using Evlevex;

namespace LogicPart {
	public interface Testspace {
		NamedFieldIndex TestSetup { get; }
		NamedFieldIndex Battery { get; }
		NamedFieldIndex Results { get; }
		List<StatusEvent> StatusHistory { get; }
		
		DateTime TestStart { get; }
		TimeSpan TestDuration { get; }
		
		int MeasuredCells { get; }

		List<intDouble> LastSample(string parameter);
		List<intDouble> Data(string parameter);
	}

	//Används av Workspace
	public enum STATUS { NOTLOADED, NOTSTARTED, RUNNING, PAUSED, STOPPED }

	public interface WorkSpaceProvider {
		Workspace WS { get; }
		void SaveSample(string parameter, int time, double value);
	}

	public interface Workspace : Testspace {
		NamedFieldIndex SystemConfig { get; }
		NamedFieldIndex InternalData { get; }
		
		STATUS Status { get; }

		void Reset();

		void StatusChange(StatusEvent se);
		void StatusUpdate(STATUS prevStatus, STATUS newStatus);
		DateTime? Heartbeat { get; set; }

		void SaveSampel(string parameter, int time, double value);
		void ClearMachineBag(string bagName);

		int SamplesStored { get; }
		int MaxSamples { get; }
		
		int TestsStored { get; }
		int MaxDBTests { get; }
		/// <summary>
		/// exceededTests is passed by reference, so the method can write a count back to the
		/// caller.
		/// </summary>
		bool MaxStoredTestsReached(ref int exceededTests, int tolerans);
	}
}
