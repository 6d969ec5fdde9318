/*
 * Holds only a StreamContext in Trans and has no behaviour of its own.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZHDKeyLib
    {
        public StreamContext Trans { get; set; }
    }
}
