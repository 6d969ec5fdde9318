/*
 * Reads a user's data rights for one table from ZZDATA_RIGHT into ACCESS_AUTH. Each non-empty
 * SECURITY_CODE1..6 becomes an equality condition on the matching ZSECURITY_CODE column. Set
 * Trans, ZZLOGON_ID and TABLE_NAME, call DataAccessRight, then pass a Condition to any condition
 * method.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class ZZDataPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string TABLE_NAME { get; set; }
        public string ZZLOGON_ID { get; set; }
        public VContexts ACCESS_AUTH { get; set; } = new VContexts();

        public void DataAccessRight()
        {
            // Resetting first keeps rights from an earlier call from carrying over. With no
            // matching row, ACCESS_AUTH stays empty and no conditions are added.
            ACCESS_AUTH = new VContexts();
            foreach (VContexts oRow in Trans.Select("SELECT * FROM ZZDATA_RIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME))
            {
                // If several rows match, the last one wins.
                ACCESS_AUTH = oRow;
            }
        }

        public void AccessCondition(Condition objCondition)
        {
            for (int i = 1; i <= 6; i++)
            {
                if (ACCESS_AUTH.getValue("SECURITY_CODE" + i) != "")
                {
                    // For example, SECURITY_CODE2 = "A1" passes ZSECURITY_CODE2 and "A1" to
                    // Condition.Equals. An empty code adds nothing.
                    objCondition.Equals("ZSECURITY_CODE" + i, ACCESS_AUTH.getValue("SECURITY_CODE" + i));
                }
            }
        }

        public void UpdateCondition(Condition objCondition)
        {
            // Updates and deletes are limited by the same security codes as reads.
            AccessCondition(objCondition);
        }

        public void DeleteCondition(Condition objCondition)
        {
            AccessCondition(objCondition);
        }
    }
}
