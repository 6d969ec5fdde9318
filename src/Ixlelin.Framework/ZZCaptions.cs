/*
 * Caches captions from ZZCAPTION under the key "UID_CODE.LABEL_ID". LoadCaption reads the whole
 * table through its own StreamContext on DbName, and Caption looks entries up, falling back to the
 * label id.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class ZZCaptions
    {
        private VContexts _Captions = new VContexts();

        public string DbName { get; set; }

        public void LoadCaption()
        {
            StreamContext oTrans = new StreamContext(DbName);
            foreach (VContexts oRow in oTrans.Select("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
            {
                // A later row with the same key overwrites the earlier caption.
                _Captions[oRow.getValue("UID_CODE") + "." + oRow.getValue("LABEL_ID")] = oRow.getValue("CAPTION");
            }
            oTrans.Close();
        }

        public string Caption(string cUID_CODE, string cLABEL_ID)
        {
            string cCaption = _Captions[cUID_CODE + "." + cLABEL_ID];
            // For example, Caption("ORD", "QTY") with no entry returns "QTY". A stored empty
            // caption also falls back to the label id.
            return cCaption != "" ? cCaption : cLABEL_ID;
        }
    }
}
