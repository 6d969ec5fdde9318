/*
 * Writes diagnostics to standard error prefixed with a source name; Debug writes only while the
 * static IXLELIN_DEBUG_LOG flag is set, and Error always writes.
 */
using System;

namespace Dot.StreamObject
{
    public static class ZZTrace
    {
        /// <summary>
        /// A process-wide mutable switch shared by every caller.
        /// </summary>
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                Console.Error.WriteLine(cFile + ": " + cText);
            }
        }

        public static void Error(string cFile, object oError)
        {
            Console.Error.WriteLine(cFile + ": " + oError);
        }
    }
}
