/*
 * Reads and writes the Prop rows of one bag by field name, with an optional short index. Each
 * constructor resolves BagId once: one finds a machine bag by name through MachineBag, the other a
 * test's bag by test and name through TestBag. When none is found, it creates the Bag and link
 * rows with BagUtil.Insert. Fix wraps the four private accessors in a NamedFieldWIX, so plain and
 * indexed access both end in ReadProp or WriteProp. Values are kept as text with a type name and
 * converted through Utils.
 */
using System;
using System.Collections.Generic;

namespace DBStorage.Internals
{
    internal class PropWrapper
    {
        StorageDatabase DB;
        int BagId;
        Storage.Common.NamedFieldWIX fix = null;

        internal PropWrapper(StorageDatabase db, string bag)
        {
            DB = db;

            // See if a MachineBag already exist that match the bag name
            object id = db.ExecuteSingleValueQuery("Select Bag from MachineBag as mb inner join Bag as b on mb.Bag = b.Id where b.Name = '" + StorageDatabase.Quote(bag) + "'");

            if (id != null)
                BagId = (int)id;
            else
            {
                BagId = BagUtil.Insert(db, bag);
                db.ExecuteNonQuery("Insert MachineBag (Bag) values(" + BagId.ToString() + ")");
            }
        }

        internal PropWrapper(StorageDatabase db, string bag, int test)
        {
            DB = db;

            // See if a TestBag already exist that match the bag name
            object id = db.ExecuteSingleValueQuery("Select Bag from TestBag as tb inner join Bag as b on tb.Bag = b.Id where tb.Test = " + test.ToString() + " and b.Name = '" + StorageDatabase.Quote(bag) + "'");

            // Test bags are scoped by test, so two tests can each own a bag with the same name.
            if (id != null)
                BagId = (int)id;
            else
            {
                BagId = BagUtil.Insert(db,bag);
                db.ExecuteNonQuery("Insert TestBag (Test,Bag) values(" + test.ToString() + "," + BagId.ToString() + ")");
            }
        }

        int InsertNewBag(string name)
        {
            // Follows the same temporary-name insert, lookup and rename as BagUtil.Insert, but on
            // this wrapper's DB.
            string tempName = Evlevex.Sim.Rand(Environment.TickCount).ToString();
            DB.ExecuteNonQuery("Insert Bag (Name) values('" + tempName + "')");
            int BagId = (int)DB.ExecuteSingleValueQuery("Select Id from Bag where Name = '" + tempName + "'");
            DB.ExecuteNonQuery("Update Bag set Name = '" + StorageDatabase.Quote(name) + "' where Id = " + BagId.ToString());
            return BagId;
        }

        internal Storage.Common.NamedFieldWIX Fix
        {
            get
            {
                // Built on first access and kept, so every later request for this bag returns the
                // same accessor object.
                if (fix == null)
                    fix = new Storage.Common.NamedFieldWIX(
                        new Storage.Common.FieldReader(Reader),
                        new Storage.Common.FieldWriter(Writer),
                        new Storage.Common.FieldReaderIx(ReaderIx),
                        new Storage.Common.FieldWriterIx(WriterIx));

                return fix;
            }
        }

        object Reader(string FieldName)
        {
            return ReadProp(FieldName, null);
        }

        void Writer(string FieldName, object value)
        {
            WriteProp(FieldName, value, null);
        }

        object ReaderIx(string FieldName, short ix)
        {
            return ReadProp(FieldName, ix);
        }

        void WriterIx(string FieldName, object value, short ix)
        {
            WriteProp(FieldName, value, ix);
        }

        /// <summary>
        /// With ix null no Ix condition is added, so any row with that name can match, indexed or
        /// not, and the first row returned wins. Returns null when no row matches.
        /// </summary>
        object ReadProp(string FieldName, short? ix)
        {
            try
            {
                List<List<object>> data = DB.ExecuteQuery(
                    "Select Value, Type from Prop  where Bag = " + BagId.ToString()
                    + " and Name = '" + StorageDatabase.Quote(FieldName) + "' "
                    + (ix != null ? "and Ix = " + ix.Value.ToString() : ""));

                // The two-column check guards the casts of Value and Type below.
                if (data != null && data.Count > 0 && data[0].Count == 2)
                    return Utils.ValueStrToObject((string)data[0][0], (string)data[0][1]);
            }
            catch (Exception e)
            {
                throw e;
            }

            return null;
        }

        /// <summary>
        /// Writing null deletes the value. A non-null value updates the existing row, or inserts
        /// one when the update changes none.
        /// </summary>
        private void WriteProp(string FieldName, object value, short? ix)
        {
            string sqlCmd;
            if (value != null)
            {
                string sqlval = Utils.ObjectToInsertValStr(value);
                sqlCmd = "Update Prop set Value = " + sqlval + " where Name = '" + StorageDatabase.Quote(FieldName) + "' and " + (ix != null ? "Ix = " + ix.Value.ToString() : "Ix is null") + " and Bag = " + BagId.ToString();
                // The Update changes only the row with exactly this Ix (or a null Ix); when it
                // changes none, the value is inserted.
                if (DB.ExecuteNonQuery(sqlCmd) > 0)
                    return;
                // Type is stored as the runtime type's short name, such as "Int32" for an int;
                // ReadProp later hands it to Utils.ValueStrToObject.
                sqlCmd = "Insert Prop (Bag,Name,Ix,Type,Value) values("
                        + BagId.ToString()
                        + ",'" + StorageDatabase.Quote(FieldName) + "'"
                        + "," + (ix != null ? ix.Value.ToString() : "null")
                        + ",'" + value.GetType().Name + "'"
                        + "," + sqlval + ")";
            }
            else
            {
                // Removes only the row with exactly this Ix, or the row with a null Ix when ix is
                // null.
                sqlCmd = "Delete Prop where Name = '" + StorageDatabase.Quote(FieldName) + "' and " + (ix != null ? "Ix = " + ix.Value.ToString() : "Ix is null") + " and Bag = " + BagId.ToString();
            }

            // Write failures are passed on, so a caller can tell a failed write from a successful
            // one.
            DB.ExecuteNonQuery(sqlCmd);
        }
    }
}
