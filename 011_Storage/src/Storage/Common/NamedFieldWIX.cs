/*
 * Adds indexed access to NamedField. IX returns a NamedIndex, whose string indexer yields an
 * IndexedField bound to that name, and its short indexer calls the index-aware delegates. So
 * field.IX["Gain"][3] = v ends as writer("Gain", v, 3), and reading it ends as reader("Gain", 3).
 */
using System;

namespace Storage.Common
{
    internal class NamedFieldWIX : NamedField, Evlevex.NamedFieldIndex
    {
        FieldReaderIx readerIx;
        FieldWriterIx writerIx;

        public NamedFieldWIX(FieldReader r, FieldWriter w, FieldReaderIx rix, FieldWriterIx wix)
            : base(r, w)
        {
            readerIx = rix;
            writerIx = wix;
        }

        public Evlevex.NamedIndex IX
        {
            get
            {
                // A new NamedIndex is built on every access; it holds only the two delegates, so
                // nothing is shared between calls.
                return new NamedIndex(readerIx, writerIx);
            }
        }
    }

    internal class NamedIndex : Evlevex.NamedIndex
    {
        FieldReaderIx reader;
        FieldWriterIx writer;

        public NamedIndex(FieldReaderIx r, FieldWriterIx w)
        {
            reader = r;
            writer = w;
        }

        public Evlevex.IndexedField this[string name]
        {
            get
            {
                return new IndexedField(name, reader, writer);
            }
        }
    }

    internal class IndexedField : Evlevex.IndexedField
    {
        string name;
        FieldReaderIx reader;
        FieldWriterIx writer;

        public IndexedField(string n, FieldReaderIx r, FieldWriterIx w)
        {
            name = n;
            reader = r;
            writer = w;
        }

        public object this[short ix]
        {
            get
            {
                return reader(name, ix);
            }
            set
            {
                // As in NamedField, a null writer means read-only, and the assignment throws.
                if (writer == null)
                    throw new Exception("Attempt to write to object opened in Read-Only mode!");

                writer(name, value, ix);
            }
        }
    }
}
