/*
 * Two-level store from field name to a table keyed by short index. Reading an unknown field or an
 * unwritten index gives null, and WriteIx creates the inner table when it is first needed.
 */
using System;
using Evlevex;
using System.Collections;

namespace Storage.NonPersistent
{
	class TableIx
	{
		Hashtable ht;

		public TableIx()
		{
			ht = new Hashtable();
		}

		public Object ReadIx(string FieldName, short ix)
		{
			if (!ht.Contains(FieldName))
				return null;
			return ((Hashtable)ht[FieldName])[ix];
		}
		public void WriteIx(string FieldName, Object value, short ix)
		{
			if (!ht.Contains(FieldName))
				ht[FieldName] = new Hashtable();
			((Hashtable)ht[FieldName])[ix] = value;
		}
	}
}
