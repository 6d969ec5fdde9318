/*
 * Formats values for display: a null string becomes "", and DateTime.MinValue stands for "no date"
 * and also gives "".
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(string cText)
        {
            return cText ?? "";
        }

        public string ToDateTimeString(DateTime dDate)
        {
            // Any other date is formatted as year/month/day followed by the 24-hour time with
            // seconds.
            return dDate == DateTime.MinValue ? "" : dDate.ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
