namespace Evlevex
{
    /// <summary>
    /// Makes any other type locking handles available: Instead of T val; -> SafeT<T> val, and use val.Value as any access point requiring exclusive locking...
    /// </summary>
    public class SafeT<T>
    {
        private object _sync;
        private T _val;

        public SafeT()
        {
            _sync = new object();
        }

        public SafeT(T val) : this() { _val = val; }

        /// <summary>
        /// Reads, or writes and then reads, under a single lock, so the value returned is the one
        /// just stored.
        /// </summary>
        public T Valurer(bool setValue, T val)
        {
            lock (_sync)
            {
                if (setValue)
                    _val = val;
                return _val;
            }
        }


        /// <summary>
        /// Each get or set locks on its own; a read followed by a write is not atomic.
        /// </summary>
        public T Value
        {
            get
            {
                lock (_sync)
                {
                    return _val;
                }
            }
            set
            {
                lock (_sync)
                {
                    _val = value;
                }
            }
        }


    }


}
