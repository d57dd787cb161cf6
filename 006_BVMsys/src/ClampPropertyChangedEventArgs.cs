/*
 * Property-change payload that reports one clamp's new communication status, with PropertyName
 * fixed to "ClampStatus".
 */
namespace BVMsys
{
    public class ClampPropertyChangedEventArgs : System.ComponentModel.PropertyChangedEventArgs
    {
        public int ClampNr { get; private set; }
        public Clamp.CStatus Status { get; private set; }

        public ClampPropertyChangedEventArgs(int nr, Clamp.CStatus s)
            : base("ClampStatus")
        {
            ClampNr = nr;
            Status = s;
        }
    }
}
