/*
 * Holds a status, its reason and a time, all set once by the constructor and read-only afterwards.
 */
using System;

namespace Storage.NonPersistent
{
	class StatusReason
	{
		public StatusReason(string status, string reason, DateTime time)
		{
			Status = status;
			Reason = reason;
			Time = time;

		}
		public string Status
		{
			get;
			private set;
		}
		public string Reason
		{
			get;
			private set;
		}
		public DateTime Time
		{
			get;
			private set;
		}

	}
}
