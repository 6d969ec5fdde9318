/*
 * Plain holder of a StreamContext, a ZZLiveBlock value and a ZZLOGON_ID value.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
    }
}
