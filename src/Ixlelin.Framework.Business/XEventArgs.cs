/*
 * Event data holder; its strings default to "", and Data is created once and cannot be replaced.
 */
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class XEventArgs
    {
        public string UDEF_CODE { get; set; } = "";
        public string Events { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string Sender { get; set; } = "";
        public int Top { get; set; }
        public VContexts Data { get; } = new VContexts();
    }
}
