/*
 * Pairs a short index, fixed at construction, with a freely writable value of any type.
 */
namespace LogicPart.Model
{
    public class IndexField<T>
    {
        public T value;
        public short ix { get; private set; }
        public IndexField(short index)
        {
            ix = index;
        }
        public IndexField(short index, T val)
        {
            ix = index; value = val;
        }
    }
}
