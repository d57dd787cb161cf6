/*
 * Holds two values of independent types, set only by the constructor.
 */
namespace Evlevex
{
    public class Pair<T, U>
    {
        public Pair( T a, U b) {
            A = a;
            B = b;
        }

        public T A { get; private set; }
        public U B { get; private set; }
    }
}
