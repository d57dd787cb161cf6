/*
 * Keeps graph display settings for a fixed set of quantities and stores each setting in the
 * workspace's system configuration. A setting's key is the quantity name followed by a setting
 * suffix, so "U" with "AutoScale" gives "UAutoScale". The constructor builds six Qty objects that
 * all share one configuration field. Callers find them by name through QuantityExist or the
 * indexer. LoadDefualt then rewrites every stored setting from the measurement method, so the
 * configuration, not the Qty objects, holds the state that survives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evlevex;

namespace LogicPart.Model
{
    public class GraphSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// One quantity's view of the shared configuration; apart from the cached autoscale flag,
        /// each property reads or writes the stored entry directly, so two Qty objects with the
        /// same name see the same values.
        /// </summary>
        public class Qty
        {
            private const string AScale = "AutoScale";
            private const string SCValue = "SCValue";
            private const string MaxValue = "MaxValue";
            private const string MinValue = "MinValue";
            private const string CVisible = "CurvesVisible";
            private const string CScVisible = "CurveScaleValuesVisible";
            private const string AvailableSamleData = "AvailableSampleData";

            /// <summary>
            /// Prefix for every key this quantity reads or writes; changing it points the
            /// properties at different stored entries.
            /// </summary>
            public readonly string Name;            
            /// <summary>
            /// Refreshed by every AutoScale read, so it mirrors the last value read or written
            /// rather than being an independent source.
            /// </summary>
            private bool _autoScale = true;
            private NamedField PField;

            public Qty(string name, NamedField pf)
            {                
                Name = name;
                PField = pf;
            }

            public bool AutoScale
            {
                // An entry that reads null counts as true; a stored value that is not a boxed bool
                // makes the cast throw InvalidCastException.
                get { return (_autoScale = (bool)(PField[Name + AScale] ?? true)); }
                set
                {
                    // Skips the write when the value equals the stored one, so an unset entry is
                    // not written while it still reads true.
                    if (value == AutoScale) return;
                    PField[Name + AScale] = value;
                    _autoScale = value;
                }
            }
            public double ScaleValue
            {
                // Unset entries read as 0; the unboxing cast needs a stored double, so a boxed int
                // or other numeric type would throw.
                get { return (double)(PField[Name + SCValue] ?? 0d); }
                set { PField[Name + SCValue] = value; }
            }
            public double Max
            {
                get { return (double)(PField[Name + MaxValue] ?? 0d); }
                set { PField[Name + MaxValue] = value; }
            }
            public double Min
            {
                get { return (double)(PField[Name + MinValue] ?? 0d); }
                set { PField[Name + MinValue] = value; }
            }
            public bool CurvesVisible
            {
                get { return (bool)(PField[Name + CVisible] ?? true); }
                set { PField[Name + CVisible] = value; }
            }
            public bool CurveScaleSelected
            {
                // Reads and writes the entry with the CurveScaleValuesVisible suffix, so the
                // property name and the stored key differ.
                get { return (bool)(PField[Name + CScVisible] ?? true); }
                set { PField[Name + CScVisible] = value; }
            }
            public bool AvailableData
            {
                // Uses the AvailableSampleData suffix, and an unset entry reads as true.
                get { return (bool)(PField[Name + AvailableSamleData] ?? true); }
                set { PField[Name + AvailableSamleData] = value; }
            }

            /// <summary>
            /// Writes every setting except ScaleValue, which keeps whatever was stored before;
            /// AutoScale goes through its setter and is skipped when unchanged.
            /// </summary>
            public void SetAll(bool autoscale, double max, double min, bool curvesVisible, bool curveScaleValuesVisible, bool availableData)
            {
                AutoScale = autoscale;
                Max = max;
                Min = min;
                CurvesVisible = curvesVisible;
                CurveScaleSelected = curveScaleValuesVisible;
                AvailableData = availableData;
            }            
        }

        public List<Qty> Quantities = new List<Qty>();
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Linear, case-sensitive ordinal search over Quantities, stopping at the first name match.
        /// </summary>
        public bool QuantityExist(string name)
        {
            bool exist = false;

            foreach (Qty q in Quantities)
                if (name == q.Name)
                {
                    exist = true;
                    break;
                }

            return exist;
        }

        /// <summary>
        /// Returns the first Qty whose name matches; an unknown name throws
        /// IndexOutOfRangeException with the name as its message instead of returning null, so
        /// callers can check QuantityExist first.
        /// </summary>
        public Qty this[string name]
        {
            get
            {
                foreach (Qty q in Quantities)
                {
                    if (name == q.Name)
                        return q;
                }

                throw new IndexOutOfRangeException(name);
            }
        }

        public GraphSettings(Workspace tm)
        {
            // Every Qty gets this same configuration object, which is why per-quantity keys carry
            // the name prefix.
            NamedField systemConfig = tm.SystemConfig;

            // Add all possible quantities in the order they will be available
            Quantities.Add(new Qty("U", systemConfig));
            Quantities.Add(new Qty("I", systemConfig));
            Quantities.Add(new Qty("Q", systemConfig));
            Quantities.Add(new Qty("P", systemConfig));
            Quantities.Add(new Qty("R", systemConfig));
            Quantities.Add(new Qty("T", systemConfig));
        }

        /* Hard code for different measurement methods...*/
        public void LoadDefualt(MethodSettings ms)
        {
            // Each case walks the whole list and compares names, so quantities with other names
            // are left untouched, and a method with no matching case changes nothing.
            TestMethod tm = ms.TestMethod;
            switch (tm)
            {
                case TestMethod.CONST_I:
                case TestMethod.DUTY_CYCLE:
                    foreach (Qty q in Quantities)
                    {
                        if (q.Name == "U")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "I")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "Q")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "P")
                            q.SetAll(true, 0, 0, false, false, false);
                        if (q.Name == "R")
                            q.SetAll(true, 0, 0, false, false, false);
                        if (q.Name == "T")
                            q.SetAll(true, 0, 0, true, true, true);

                    }
                    break;
                case TestMethod.CONST_P:
                    foreach (Qty q in Quantities)
                    {
                        if (q.Name == "U")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "I")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "Q")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "P")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "R")
                            q.SetAll(true, 0, 0, false, false, false);
                        if (q.Name == "T")
                            q.SetAll(true, 0, 0, true, true, true);
                    }
                    break;

                 // Same as CONST_P except that P is unavailable.
                 case TestMethod.PROFILE_I:
                    foreach (Qty q in Quantities)
                    {
                        if (q.Name == "U")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "I")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "Q")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "P")
                            q.SetAll(true, 0, 0, false, false, false);
                        if (q.Name == "R")
                            q.SetAll(true, 0, 0, false, false, false);
                        if (q.Name == "T")
                            q.SetAll(true, 0, 0, true, true, true);
                    }
                    break;
                // Like PROFILE_I, but R is marked available, hidden.
                case TestMethod.CONST_R:
                    foreach (Qty q in Quantities)
                    {
                        if (q.Name == "U")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "I")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "Q")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "P")
                            q.SetAll(true, 0, 0, false, false, false);
                        if (q.Name == "R")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "T")
                            q.SetAll(true, 0, 0, true, true, true);
                    }
                    break;
                // The only method shown that makes P visible with scale values; Q and R stay
                // hidden, with R unavailable.
                case TestMethod.PROFILE_P:
                    foreach (Qty q in Quantities)
                    {
                        if (q.Name == "U")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "I")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "Q")
                            q.SetAll(true, 0, 0, false, false, true);
                        if (q.Name == "P")
                            q.SetAll(true, 0, 0, true, true, true);
                        if (q.Name == "R")
                            q.SetAll(true, 0, 0, false, false, false);
                        if (q.Name == "T")
                            q.SetAll(true, 0, 0, true, true, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// The sender argument is not used; the event is always raised with this object as its
        /// sender.
        /// </summary>
        protected void OnPropertyChanged(object sender, string propertyName)
        {
            // Raise the event
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        
    }
}
