/*
 * Exposes one test's recorded values as typed properties backed by the workspace's Results store:
 * most getters read the stored entry and setters write it back under a fixed key. The public key
 * constants are shared with the sampler, which writes end and start voltage straight into Results.
 * The start time is derived from the workspace's status history. Corrected capacity also drives a
 * percentage of nominal capacity, and both raise change notifications.
 */
using System;
using System.Linq;
using Evlevex;

namespace LogicPart.Model
{
    public class Result :  NotifyPropertyChanged
    {
        public const string DISCHARGE_T = "Discharge_Time";
        public const string END_MEASURED_CAPACITY = "MeasuredCapacity";
        public const string END_VOLTAGE = "EndVoltage";
        public const string START_VOLTAGE = "StartVoltage";
        public const string START_DATETIME = "StartTime";
        public const string TEMPERATURE = "Temperature";
        public const string TESTED_BY = "Tested_by";

        private const string CORR_CAPACITY = "Corrected_Capacity";
        /// <summary>
        /// Sampler.SaveStartValues writes these two keys as literal strings, so the values here
        /// must stay identical to them.
        /// </summary>
        private const string FLOAT_VOLTAGE = "FloatVoltage";
        private const string OPENTOT_VOLTAGE = "OpenTotalVoltage";
        private const string PAUSED_T = "Paused_Time";

        /// <summary>
        /// Most properties read and write through ws rather than through their own fields, so
        /// values set elsewhere in ws.Results show up here.
        /// </summary>
        public Result(Workspace ws)
        {
            WS = ws;
            
        }
        public DateTime? TestStartDateTime
        {
            get
            {
                // Takes the timestamp of the first RUNNING entry in StatusHistory order, or null
                // if the test never ran. A timestamp that is found is also stored under
                // START_DATETIME.
                var Start = WS.StatusHistory.Exists(x=>x.Status == STATUS.RUNNING) ? WS.StatusHistory.Where(x=>x.Status == STATUS.RUNNING).First().TimeStamp : (DateTime?)null;
                if(Start != testStartDateTime)
                    if(Start != null)
                        WS.Results[Result.START_DATETIME] = Start;
                return Start;
            }
        }
        public double? EndMeasuredCapacity 
        {
            get 
            {
                // The stored entry is unboxed as double?, so the key must hold a double or null.
                // The field keeps the last value read.
                return (endMeasuredCapacity = (double?)WS.Results[END_MEASURED_CAPACITY]);
            } 
            set 
            {
                endMeasuredCapacity = value;
                WS.Results[END_MEASURED_CAPACITY] = value;
            }
        }
        double? endMeasuredCapacity = null;
        public double? CorrectedCapacity 
        {
            get 
            {
                return (double?)WS.Results[CORR_CAPACITY];
            }
            set
            {
                WS.Results[CORR_CAPACITY] = value;
                // The percentage is recomputed only after a nominal capacity has been supplied
                // through CalculateCorrectedCapacityPercent.
                if(nominalCapacity != null)
                    CalculateCorrectedCapacityPercent((double)nominalCapacity);

                OnPropertyChanged("CorrectedCapacity");
            }
        }
        /// <summary>
        /// Remembers the nominal value for later CorrectedCapacity writes. Corrected 92 with
        /// nominal 100 gives 92 percent, and a null corrected capacity gives null.
        /// </summary>
        internal void CalculateCorrectedCapacityPercent(double nomCapacity)
        {
            nominalCapacity = nomCapacity;
            CorrectedCapacityPercent = CorrectedCapacity == null ? null : ((double?)(100d * (double)CorrectedCapacity)) / nominalCapacity;
        }
        double? nominalCapacity = null;
        DateTime? testStartDateTime = null;
        double? correctedCapacityPercent = null;
        public double? CorrectedCapacityPercent
        {
            get
            {
                return correctedCapacityPercent;
            }
            set
            {
                // Equal values return early, so listeners are not notified when nothing changed.
                if (value == correctedCapacityPercent)
                    return;

                correctedCapacityPercent = value;
                OnPropertyChanged("CorrectedCapacityPercent");
            }
        }
        string testedBy;
        public string TestedBy
        {
            // A missing or null entry reads as an empty string. The field caches what was read so
            // the setter can compare against it.
            get { return testedBy = (string)(WS.Results[TESTED_BY] ?? string.Empty); }
            set
            {
                if (value == testedBy)
                    return;

                WS.Results[TESTED_BY] = value;
                OnPropertyChanged(this, "TestedBy");
            }
        }
        double? flotVoltage;
        public double? FloatVoltage
        {
            get
            {
                return flotVoltage = (double?)WS.Results[FLOAT_VOLTAGE];
            }
            set
            {
                flotVoltage = value;
                WS.Results[FLOAT_VOLTAGE] = value;
            }
        }
        double? openTotalVoltage;
        public double? OpenVoltage
        {
            get
            {
                return openTotalVoltage = (double?)WS.Results[OPENTOT_VOLTAGE];
            }
            set
            {
                openTotalVoltage = value;
                WS.Results[OPENTOT_VOLTAGE] = value;
            }
        }
        double? startVoltage;
        public double? StartVoltage
        {
            get
            {
                return startVoltage = (double?)WS.Results[START_VOLTAGE];
            }
            set
            {
                startVoltage = value;
                WS.Results[START_VOLTAGE] = value;
            }
        }
        double? endVoltage = null;
        public double? EndVoltage
        {
            get
            {
                return endVoltage = (double?)WS.Results[END_VOLTAGE];
            }
            set
            {
                endVoltage = value;
                WS.Results[END_VOLTAGE] = value;
            }
        }

        Workspace WS;
    }
}
