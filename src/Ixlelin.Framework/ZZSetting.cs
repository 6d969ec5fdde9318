/*
 * Reads a yes/no setting, letting a user's ZZSETTING row override the global row whose LOGON_ID is
 * ''.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class ZZSetting
    {
        public string ZZLOGON_ID { get; set; }
        public StreamContext Trans { get; set; }

        public bool getBoolean(string cSETTING_CODE, string cDefault)
        {
            string cValue = cDefault;
            // ORDER BY LOGON_ID puts '' first, so the user's row is read last and wins. With no
            // rows, cDefault is used.
            foreach (VContexts oRow in Trans.Select("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN ('', @p1) ORDER BY LOGON_ID", cSETTING_CODE, ZZLOGON_ID ?? ""))
            {
                cValue = oRow.getValue("SETTING_VALUE");
            }
            // The comparison is exact and case-sensitive, so only "YES" gives true, unlike
            // VContexts.getBoolean.
            return cValue == "YES";
        }
    }
}
