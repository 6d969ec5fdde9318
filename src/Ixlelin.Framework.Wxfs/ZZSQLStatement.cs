/*
 * Loads a stored query definition by code and turns it into a ZZQLite limited by the current
 * user's data rights. The column list and FROM text come from ZZUSQL, and the logon id comes from
 * the ZZLIVE row for ZZLiveBlock. Each non-empty SECURITY_CODE1..6 right becomes an equality
 * condition. The caller reads oZZQLite afterwards, adds its own clauses and calls Make.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Wxfs
{
    public class ZZSQLStatement
    {
        public StreamContext Trans { get; set; }
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; set; }

        public void Process(string cUSQL_CODE)
        {
            // If several rows match, oZZQLite is built from the last one. If none match, it keeps
            // its previous value.
            foreach (VContexts oRow in Trans.Select("SELECT COLUMN_LIST, FROM_CLAUSE FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE))
            {
                oZZQLite = new ZZQLite(oRow.getValue("COLUMN_LIST"), oRow.getValue("FROM_CLAUSE"), Restrict);
                ZZDataPermission objDataPermission = new ZZDataPermission();
                objDataPermission.Trans = Trans;
                objDataPermission.TABLE_NAME = oRow.getValue("FROM_CLAUSE");
                foreach (VContexts oLive in Trans.Select("SELECT LOGON_ID FROM ZZLIVE WHERE LIVE_BLOCK = @p0", ZZLiveBlock))
                {
                    // The last matching live row wins. With no match, ZZLOGON_ID stays null.
                    objDataPermission.ZZLOGON_ID = oLive.getValue("LOGON_ID");
                }
                objDataPermission.DataAccessRight();
                for (int i = 1; i <= 6; i++)
                {
                    if (objDataPermission.ACCESS_AUTH.getValue("SECURITY_CODE" + i) != "")
                    {
                        // The column is qualified with the table name. For example, FROM_CLAUSE
                        // "ORDERS" gives "ORDERS"."ZSECURITY_CODE1" = 'value'.
                        oZZQLite.AddEqualClause(objDataPermission.TABLE_NAME + ".ZSECURITY_CODE" + i, objDataPermission.ACCESS_AUTH.getValue("SECURITY_CODE" + i));
                    }
                }
            }
        }
    }
}
