/*
 * Contract every test store implements: a numeric id, a settable time, named bags, status events
 * with their history, and time-value samples saved and read per parameter name.
 */
using System.Collections.Generic;
using Evlevex;

namespace Storage
{
	public interface Test
	{
		int Id
		{
			get;
		}
		int Time
		{
			get;
			set;
		}
		NamedFieldIndex TestBag(string bagName);
		string Status
		{
			get;
		}
		List<TestEvent> StatusHistory
		{
			get;
		}

		void SaveEvent(TestEvent se);
		void UpdateLastEvent(string lastEv, string newEv);
		List<intDouble> Data(string parameter);
		int MeasuredCells
		{
			get;
		}
		List<intDouble> LastSample(string parameter);
		void SaveSampel(string parameter, int time, double value);
	}
}
