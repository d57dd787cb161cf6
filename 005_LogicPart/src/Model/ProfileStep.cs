/*
 * Holds one step's active flag, value and duration in its own fields. Every setter raises a change
 * notification named by the matching L_ constant, even when the new value equals the old one.
 */
using System;
using Evlevex;

namespace LogicPart.Model
{
    public class ProfileStep : NotifyPropertyChanged
    {
        public const string L_Active = "Active";
        public const string L_Value = "Value";
        public const string L_Duration = "Duration";

        public bool _active = false;
        public double _value = 0;
        /// <summary>
        /// Starts at zero ticks, unlike the one-second default used by PStep.
        /// </summary>
        public TimeSpan _duration = new TimeSpan(0);
        public int _ix;

        public ProfileStep(int ix)
        {
            _ix = ix;
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; OnPropertyChanged(L_Active); }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; OnPropertyChanged(L_Value); }
        }

        public TimeSpan Duration
        {
            get { return _duration; }
            set { _duration = value; OnPropertyChanged(L_Duration); }
        }
    }
}
