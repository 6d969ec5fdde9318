/*
 * Gives a column's default for a screen: the DEFAULT_VALUE from ZZDEFAULT for UID_CODE and the
 * column, or the caller's cValue when no row exists.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class ZZDefault
    {
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        public string getDefault(string cColumn, string cValue)
        {
            foreach (VContexts oRow in Trans.Select("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn))
            {
                // The method returns on the first row. A row whose value is null yields "", not
                // cValue.
                return oRow.getValue("DEFAULT_VALUE");
            }
            return cValue;
        }
    }
}
