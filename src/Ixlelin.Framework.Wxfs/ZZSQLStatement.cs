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
            foreach (VContexts oRow in Trans.Select("SELECT COLUMN_LIST, FROM_CLAUSE FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE))
            {
                oZZQLite = new ZZQLite(oRow.getValue("COLUMN_LIST"), oRow.getValue("FROM_CLAUSE"), Restrict);
            }
        }
    }
}
