using System;
using System.ComponentModel;

namespace LogicPart.Model
{
    public class TimeSeries
    {
        public readonly BindingList<Sample> SampleList = new BindingList<Sample>();

        public TimeSeries(string name, string quantity,string  unit)
        {
            Name = name;
            Quantity = quantity;
            Unit = unit;
        }

        public string Name
        {
            get;
            set;
        }
        public string Quantity
        {
            get;
            set;
        }
        public string Unit
        {
            get;
            set;
        }
        /// <summary>
        /// Walks back from the newest sample and stops at the first sample whose predecessor is
        /// earlier than SelectedTime, or at the first sample. It returns 0 for an empty list. For
        /// example, with samples at 0, 10 and 20 s and 15 s asked for, it returns the 20 s sample;
        /// with 0 s asked for, the 0 s sample.
        /// </summary>
        public double GetSampleDataByTime(TimeSpan SelectedTime)
        {
            double retVal = 0;
            for (int i = SampleList.Count - 1; i >= 0; i--)
            {
                retVal = SampleList[i].Data;
                if (i == 0 || SampleList[i - 1].TimeElapsed < SelectedTime) break;
            }
            return retVal;
        }
    }

    public class TimeSeriesBindingList : BindingList<TimeSeries>
    {
        /// <summary>
        /// Finds a series by Name and throws IndexOutOfRangeException when no series has that name;
        /// use Exist to check first.
        /// </summary>
        public TimeSeries this[string tsName]
        {
            get
            {
                foreach (TimeSeries ts in this)
                    if (ts.Name == tsName)
                        return ts;
                throw new IndexOutOfRangeException(tsName);
            }
        }

        public bool Exist(string tsName)
        {
            foreach (TimeSeries ts in this)
                if (ts.Name.Equals(tsName))
                    return true;
            return false;
        }
    }
}
