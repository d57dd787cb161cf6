/*
 * Adapts a reader and writer delegate to Evlevex.NamedField's string indexer. Reads go to the
 * reader and writes to the writer, and a null writer makes the object read-only: any assignment
 * throws.
 */
using System;

namespace Storage.Common
{
    internal class NamedField : Evlevex.NamedField
    {
        protected FieldReader reader;
        protected FieldWriter writer;

        public NamedField(FieldReader r, FieldWriter w)
        {
            reader = r;
            writer = w;
        }

        public object this[string name]
        {
            get
            {
                return reader(name);
            }
            set
            {
                if (writer == null)
                    throw new Exception("Attempt to write to object opened in Read-Only mode!");

                writer(name, value);
            }
        }
    }
}
