/*
 * Holds a UID_CODE together with a StreamContext.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class XOption
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
    }
}
