/*
 * Loads the buttons for one or more ';'-separated BTNS_CODE values into XWebBTNS.Buttons. They
 * come in code order, then by ORDINAL within each code.
 */
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public WebBTNS XWebBTNS { get; set; } = new WebBTNS();

        public void Process()
        {
            // Buttons is not cleared first, so calling Process again appends the same buttons
            // again. An empty piece, such as after a trailing ';', is still queried with "".
            foreach (string cBTNS_CODE in BTNS_CODE.Split(';'))
            {
                XWebBTNS.Buttons.AddRange(Trans.Select("SELECT CAPTION, EVENT_ARGS, EVENT_STATUS, STATUS_CODE FROM ZZBTNS WHERE BTNS_CODE = @p0 ORDER BY ORDINAL", cBTNS_CODE));
            }
        }
    }
}
