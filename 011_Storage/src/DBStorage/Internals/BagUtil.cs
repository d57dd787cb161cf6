/*
 * Creates a Bag row and returns its Id. The row is inserted under a temporary name, looked up by
 * that name, and then renamed, so the lookup never depends on the requested name, which several
 * bags may share.
 */
using System;

namespace DBStorage.Internals
{
    internal class BagUtil
    {
        internal static int Insert(StorageDatabase db, string name)
        {
            string tempName = Evlevex.Sim.Rand(Environment.TickCount).ToString();
            db.ExecuteNonQuery("Insert Bag (Name) values('" + tempName + "')");
            int BagId = (int)db.ExecuteSingleValueQuery("Select Id from Bag where Name = '" + tempName + "'");
            db.ExecuteNonQuery("Update Bag set Name = '" + StorageDatabase.Quote(name) + "' where Id = " + BagId.ToString());
            return BagId;
        }
    }
}
