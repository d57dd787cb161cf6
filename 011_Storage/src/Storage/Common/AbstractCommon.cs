/*
 * Delegate shapes for reading and writing named fields, with or without a short index.
 */
namespace Storage.Common
{
	delegate object FieldReader(string FieldName);
	delegate object FieldReaderIx(string FieldName, short ix);
	delegate void FieldWriter(string FieldName, object value);
	delegate void FieldWriterIx(string FieldName, object value, short ix);
}
