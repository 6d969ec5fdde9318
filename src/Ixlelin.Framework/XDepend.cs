/*
 * Holds a screen code, a StreamContext and a list of dependency rows. Process does nothing, so
 * Depends keeps whatever was assigned, which is empty by default.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class XDepend
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> Depends { get; set; } = new List<VContexts>();

        public void Process()
        {
        }
    }
}
