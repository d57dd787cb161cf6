/*
 * Carries a property name plus a flag telling whether the change switched something off.
 */
using System.ComponentModel;

namespace LogicPart
{
    public class HalPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public bool CausedOFF { get; private set; }
        public HalPropertyChangedEventArgs(string name, bool causedOff)
        :base(name)
        {
            this.CausedOFF = causedOff;
        }
    }
}
