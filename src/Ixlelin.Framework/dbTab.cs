/*
 * Create builds a new WebPanels named "ZZPanels_" plus UID_CODE, for example "ZZPanels_ORD", and
 * replaces any earlier Panels.
 */
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework
{
    public class dbTab
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; set; }

        public void Create()
        {
            Panels = new WebPanels();
            Panels.Name = "ZZPanels_" + UID_CODE;
        }
    }
}
