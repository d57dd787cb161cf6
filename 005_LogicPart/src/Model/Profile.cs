/*
 * Builds a stepped profile whose step count, values and durations live in the workspace test
 * setup, not in the step objects. The count is stored under "T_Steps", and values and durations
 * sit in indexed fields keyed by step index. Each PStep holds only its parent and index and reads
 * and writes through the parent's fields, so ReLoad with another workspace changes what every step
 * reports. RefreshStepList rebuilds the list from the stored count, writes back durations and
 * clamps values to the method thresholds.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Evlevex;
using System.ComponentModel;

namespace LogicPart.Model
{
    public class Profile : NotifyPropertyChanged
    {
        /// <summary>
        /// Test-setup key for the step count; also used as the property name raised when Steps
        /// changes.
        /// </summary>
        private const string StepLabel = "T_Steps";

        public const string L_STEPS = "Steps";
        public const string L_VALUE = "Value";
        public const string L_DURATION = "Duration";
        public const string T_DURATION = "T_Duration";

        public const int STEPAMOUNT_MAX = 20;


        /// <summary>
        /// Overwritten on every StepAmount read, so it only holds the last value read.
        /// </summary>
        int stepAmount = 1;

        private BindingList<PStep> _PStepList;
        private Workspace WS;

        public Profile(ProfileType ptype, Workspace tm)
        {
            WS = tm;

            ProfileType = ptype;

            _PStepList = new BindingList<PStep>();

            ReLoadStepList();
        }

        public int StepAmount
        {
            get
            {
                // A missing count means one step; a stored value that is not a boxed int makes the
                // cast throw.
                stepAmount = (int)((WS.TestSetup[StepLabel] == null) ? 1 : WS.TestSetup[StepLabel]);

                // Caps at STEPAMOUNT_MAX only; a stored 0 or negative count is returned as is and
                // yields an empty list.
                if (stepAmount > STEPAMOUNT_MAX)
                    return STEPAMOUNT_MAX;
                else return stepAmount;
            }
        }

        public void ReLoad (Workspace ws)
        {
            WS = ws;
            RefreshStepList();
        }

        private void ReLoadStepList ()
        {
            // New steps are created without resetting, so values already stored for indices 0 to
            // n-1 are kept.
            _PStepList.Clear();
            for (int i = 0; i < StepAmount; i++)
                AddStep(false);
        }

        private void AddStep(bool resetStepVal)
        {
            // The index is the current count, so steps created in order get consecutive indices
            // starting at 0.
            PStep step = new PStep(this, _PStepList.Count);

            if (resetStepVal)
                step.ResetStepValues();

            _PStepList.Add(step);
        }

        internal void RefreshStepList ()
        {
            ReLoadStepList();

            RefreshStepDurations();

            //with the threshold settings, the old step values might be out of range
            if (ProfileType == ProfileType.IProf)
                RefreshStepValues( 0, MethodSettings.UPPER_THRESHOLD_I);
            else if(ProfileType == ProfileType.PProf)
                RefreshStepValues( 0, MethodSettings.UPPER_THRESHOLD_P);

        }

        private void RefreshStepDurations ()
        {

            // Assigning each duration to itself writes the getter's result back, so an unset entry
            // is stored as 1 second.
            foreach (PStep step in PStepList)
                step.Duration = step.Duration;
        }
        /// <summary>
        /// When reloading a profile, it may be out of range of the current test setup threshold borders
        /// So for stability, it needs to be brought within range
        /// </summary>
        internal void RefreshStepValues( double lowerThreshold, double upperThreshold)
        {
            foreach (PStep step in PStepList)
            {
                double v = step.Value;

                // Clamps into the range; with bounds 0 and 100, a value of -5 becomes 0, 150
                // becomes 100 and 40 stays 40.
                step.Value = (v < lowerThreshold) ? lowerThreshold : (v > upperThreshold) ? upperThreshold : v;
            }

            //refresh the bindings so the displayed steps are updated
            PStepList.ResetBindings();
        }

        internal void ResetStepValues ()
        {
            foreach (PStep step in PStepList)
                step.ResetStepValues();
        }

        public ProfileType ProfileType
        {
            get;
            private set;
        }

        public BindingList<PStep> PStepList
        {
            get
            {
                return _PStepList;
            }
            set
            {
                if (value == _PStepList) return;
                _PStepList = value;
            }
        }

        private void RemoveStep()
        {
            // Keeps at least one step and removes only the last; its stored value and duration
            // stay in the test setup until a later AddStep(true) resets that index.
            if (Steps <= 1) return;

            _PStepList.Remove(_PStepList.Last());
        }

        public string ValueLabel
        {
            get { return "T_Set_Value"; }
        }

        public string DurationLabel
        {
            get { return T_DURATION; }
        }


        public IndexedField Value
        {
            get { return WS.TestSetup.IX[ValueLabel]; }
        }

        public IndexedField Duration
        {
            get { return WS.TestSetup.IX[DurationLabel]; }
        }


        public PStep this[int ix]
        {
            get
            {
                // Bounds come from the list count, not from the stored count.
                if (ix < 0 || ix >= Steps)
                    throw new IndexOutOfRangeException("Invalid index: " + ix + " in call to Profile[]!");

                return _PStepList[ix];
            }
        }

        /// <summary>
        /// The step count is stored in the test setup; at most STEPAMOUNT_MAX steps are allowed
        /// </summary>
        public int Steps
        {
            get { return _PStepList.Count; }
            set 
            {
                // Zero, negative, over-limit and unchanged counts are ignored without writing
                // anything. Going from 3 to 5 adds indices 3 and 4 with value 0 and duration 1 s.
                // The count is stored only after the list is resized.
                if (Steps == value || value <= 0 || value > STEPAMOUNT_MAX)
                    return;

                while (Steps < value)
                    AddStep(true);

                while (Steps > value)
                    RemoveStep();

                WS.TestSetup[StepLabel] = value;
                OnPropertyChanged(StepLabel); 
            }
        }

       
    }

    public class PStep : NotifyPropertyChanged
    {
        private Profile Parent;
        public short Index;

        public PStep(Profile parent, int index)
        {
            Parent = parent;
            // Narrowed to short; indices stay small because the count is capped at STEPAMOUNT_MAX.
            Index = (short)index;
        }

        public double Value
        {
            // An unset entry reads as 0.
            get { return (Parent.Value[Index] != null) ? (double)Parent.Value[Index] : (Parent.ProfileType == ProfileType.PProf) ? 0 : 0; }
            set 
            {
                // Only the upper threshold is applied here, and only IProf and PProf steps are
                // written; the lower bound comes from RefreshStepValues.
                if (Parent.ProfileType == ProfileType.PProf)
                    Parent.Value[Index] = (value > MethodSettings.UPPER_THRESHOLD_P) ? MethodSettings.UPPER_THRESHOLD_P :
                                            value;
                else if (Parent.ProfileType == ProfileType.IProf)
                    Parent.Value[Index] = (value > MethodSettings.UPPER_THRESHOLD_I) ? MethodSettings.UPPER_THRESHOLD_I :
                                            value;
            }
        }

        public TimeSpan Duration
        {
            // An unset duration reads as 1 second, matching the value that ResetStepValues writes.
            get { return (Parent.Duration[Index] != null) ? (TimeSpan)Parent.Duration[Index] : new TimeSpan(0, 0, 1); }
            set { Parent.Duration[Index] = value; }
        }

        internal void ResetStepValues ()
        {
            Value = (Parent.ProfileType == ProfileType.IProf) ? 0 : 0;
            Duration = new TimeSpan(0, 0, 1);
        }


      

    }
}
