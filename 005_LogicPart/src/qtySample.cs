/*
 * A plain record of one measured quantity: its name, the time the caller passes, its value, and a
 * flag that the sampler clears for voltage readings taken outside recording.
 */
namespace LogicPart
{
        public class qtySample
        {
        private const string logMod = "qtySample";
            
        public qtySample(string name, int time, double value, bool ValIsSufficent)
            {
                this.name = name;
                Time = time;
                this.value = value;
                this.ValIsSufficient = ValIsSufficent;
            }
            /// <summary>
            /// Sets the flag to true, as the sampler does for recorded samples.
            /// </summary>
            public qtySample(string name, int time, double value)
            {
                this.name = name;
                Time = time;
                this.value = value;
                this.ValIsSufficient = true;
            }
            /// <summary>
            /// A null source yields time 0, value 0 and a false flag.
            /// </summary>
            public qtySample(qtySample other)
            {
                if (other == null)
                {
                    Time = 0;
                    value = 0.0;
                    ValIsSufficient = false;
                }
                else
                {
                    Time = other.Time;
                    value = other.value;
                    ValIsSufficient = other.ValIsSufficient;
                }
            }
            public bool ValIsSufficient;
            public double value;
            public int Time;
            public string name;
        }
}
