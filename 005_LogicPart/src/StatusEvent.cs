/*
 * Records one status change with its reason, time and details; only the status can change
 * afterwards, through UpdateStatus, and null details are stored as an empty string.
 */
using System;

namespace LogicPart
{
    public class StatusEvent
    {
        public StatusEvent(STATUS status, REASON reason, DateTime timeStamp, string details)
        {
            this.Status = status;
            this.Reason = reason;
            this.TimeStamp = timeStamp;
            this.Details = details ?? "";
        }

        public STATUS Status { get; private set; }

        public REASON Reason { get; private set; }

        public DateTime TimeStamp { get; private set; }

        public string Details { get; private set; }

        public void UpdateStatus(STATUS status)
        {
            this.Status = status;
        }
    }
}
