/*
 * Checks whether a logon holds a given right on a screen code by testing for any matching
 * ZZDOCS_RIGHT row.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZDocsPermission
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
        {
            // A Count above 0 means at least one row matched.
            return Trans.Select("SELECT 1 FROM ZZDOCS_RIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
        }
    }
}
