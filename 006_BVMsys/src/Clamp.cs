/*
 * Represents one clamp on a chain and turns its raw ADC readings into a voltage, using calibration
 * read over the port when it is constructed. Scan starts a conversion and records the time; Read
 * waits out the scan-to-read delay, takes the median of three samples, applies offset, gain and
 * scaling, and corrects by the next clamp's resistor factor. Each Read also switches the gain for
 * the next scan around 5 V. Clamps form a doubly linked list through Previous and Next.
 */
using System;
using Evlevex;


namespace BVMsys
{
    public class Clamp
    {
        /// <summary>
        /// Unavailable is the first member, so a new clamp's ComStatus starts as Unavailable.
        /// CommNotOK is the same value as ComError.
        /// </summary>
        public enum CStatus { Unavailable, Ok, ComError, CommNotOK = ComError };
        public int missingClampEvents = 0;

        #region Internal Constant declarations 
        const double NEGATIVE_LIMIT = 32768;     /*2^15*/
        const double COMPLEMENT_VALUE = 65536;   /*2^16*/

        const int GAIN1 = 512;
        const int GAIN4 = 2048;

        const int SCALING_CONSTANT = 131072; // 2 ^ 17
        const double RESISTOR_CONSTANT = 2.229;
        const double RESISTOR_SCALING = 1000000; // 10 ^ 6

        const int SCAN_TO_READ_TIME = 600; //600 milliseconds
        #endregion

        protected Com com;
        protected Clamp Previous;
        protected Clamp next;
        private short Gain1Offset;
        private short Gain4Offset;
        private double PrepGain1Scaling;
        private double PrepGain4Scaling;
        private double NextResistorFactor;
        private Com.Gain ScanGain = Com.Gain.G1;
        private double value = 0;

        public CStatus ComStatus { get; private set; }

        /// <summary>
        /// Returns whether the status changed, so callers raise notifications only on real
        /// transitions.
        /// </summary>
        internal bool SetComStatus(CStatus cs)
        {
            bool differ = cs != ComStatus;
            ComStatus = cs;
            return differ;
        }

        /// <summary>
        /// The setter copies the neighbour's ResistorFactor, which CalcVoltage uses; a null value
        /// throws.
        /// </summary>
        public Clamp Next
        {
            get { return next; }
            set { next = value; NextResistorFactor = next.ResistorFactor; }
        }
        public String SerialNr { get; private set; }
        public short ResistorFactor { get; private set; }
        public short Id { get; private set; }
        public bool IsFree { get { return com == null; } }

        public int LastScanTime { get; private set; }
        public int LastReadTime { get; private set; }

        private void sleep(int ms)
        {
            System.Threading.Thread.Sleep(ms);
        }

        private void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write("BVM", com.PortName + ": " + Id, msg);
        }

        /// <summary>
        /// The clamp's own resistor factor is read before it links itself as Previous.Next, because
        /// that setter copies the factor. An exception from any read leaves the clamp unlinked.
        /// </summary>
        public Clamp(Com c, short id, Clamp prev)
        {
            com = c;
            Id = id;
            missingClampEvents = 0;
            Logg(Logger.LogLevel.INFO, "Clamp Ctor");

            ReadSerialNumber();
            ReadOffsetG1();
            ReadOffsetG4();
            ReadScalingG1();
            ReadScalingG4();
            ReadResistorFactor();
            Previous = prev;
            if (Previous != null)
                Previous.Next = this;
        }

        public double Voltage
        {
            get
            {
                return safeValue(null);
            }
            set
            {
                safeValue(value);
            }
        }

        /// <summary>
        /// A null argument reads the value; a non-null one stores it and returns it. The lock keeps
        /// reads and writes of the value consistent across threads.
        /// </summary>
        private double safeValue(double? updatedVal)
        {
            double returnValue;
            lock (this)
            {
                if (updatedVal != null)
                    value = (double)updatedVal;

                returnValue = value;
            }
            return returnValue;
        }

        public virtual bool Scan()
        {
            LastScanTime = Environment.TickCount;
            return com.TurboScan(Id, ScanGain);
        }

        /// <summary>
        /// Sleeps only for the rest of the 600 ms after the scan. For example, 200 ms after the
        /// scan it sleeps 400 ms, and after 700 ms it does not sleep. Always returns true; failures
        /// surface as exceptions from the ADC read.
        /// </summary>
        public virtual bool Read()
        {
            int delta = Environment.TickCount - LastScanTime;

            int wait = (delta > SCAN_TO_READ_TIME) ? 0 : SCAN_TO_READ_TIME - delta;
            if (wait > 0)
                sleep(wait);

            int ad1 = 0;
            int ad2 = 0;
            int ad3 = 0;
            ReadADC(ref ad1, ref ad2, ref ad3);

            LastReadTime = Environment.TickCount;

            // Chooses the median of the three samples; for 100, 105 and 103 no earlier test
            // matches, so ad3 (103) is used. When two samples are equal, their shared value is
            // chosen.
            int value = ad3;
            if (ad1 < ad3 && ad1 > ad2 || (ad1 < ad2 && ad1 > ad3) || ad1 == ad2)
                value = ad1;
            else if ((ad2 < ad3 && ad2 > ad1) || (ad2 < ad1 && ad2 > ad3))
                value = ad2;

            // A ScanGain whose value is 0 selects the gain-1 offset, divisor and scaling; any
            // other value selects the gain-4 set.
            double tempVal = value - ((ScanGain == 0) ? Gain1Offset : Gain4Offset);
            // Results above 2^15 are folded to their distance from 2^16. For example, 65000
            // becomes 536.
            if (tempVal > NEGATIVE_LIMIT)
                tempVal = COMPLEMENT_VALUE - tempVal;

            double gainAdjVal = tempVal / ((ScanGain == 0) ? GAIN1 : GAIN4);
            gainAdjVal = gainAdjVal * ((ScanGain == 0) ? PrepGain1Scaling : PrepGain4Scaling) / SCALING_CONSTANT;

            Voltage = CalcVoltage(gainAdjVal);
            // These gain changes apply to the next Scan. The 5 V and 5.1 V thresholds leave a band
            // where the gain stays as it is, so it does not toggle on every read.
            if (ScanGain == 0)
            {
                if (Voltage < 5) ScanGain = Com.Gain.G4;
            }
            else
                if (ScanGain == Com.Gain.G4 && Voltage > 5.1)
                    ScanGain = Com.Gain.G1;

            return true;
        }

        /// <summary>
        /// NextResistorFactor is 0 when no next clamp is linked, which leaves the value unscaled.
        /// With a factor of 2229, the multiplier is 1 + 2229 / 10^6 / 2.229 = 1.001.
        /// </summary>
        protected virtual double CalcVoltage(double gainAdjustedValue)
        {
            return Math.Abs(gainAdjustedValue * (1 + NextResistorFactor / RESISTOR_SCALING / RESISTOR_CONSTANT));
        }

        #region COM stubs
        protected virtual void ReadSerialNumber()
        {
            SerialNr = com.ReadSerialNumber(Id);
        }
        protected virtual void ReadOffsetG1()
        {
            Gain1Offset = com.ReadOffset(Id, Com.Gain.G1);
        }
        protected virtual void ReadOffsetG4()
        {
            Gain4Offset = com.ReadOffset(Id, Com.Gain.G4);
        }
        protected virtual void ReadScalingG1()
        {
            PrepGain1Scaling = com.ReadScaling(Id, Com.Gain.G1);
        }
        protected virtual void ReadScalingG4()
        {
            PrepGain4Scaling = com.ReadScaling(Id, Com.Gain.G4);
        }
        protected virtual void ReadResistorFactor()
        {
            ResistorFactor = com.ReadResistorFactor(Id);
        }
        protected virtual void ReadADC(ref int ad1, ref int ad2, ref int ad3)
        {
            com.ReadADC(Id, ref ad1, ref ad2, ref ad3);
        }
        #endregion
    }
}
