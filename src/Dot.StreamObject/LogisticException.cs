/*
 * Exception carrying a name, a logistic code and a reference, with its message made by joining the
 * three with single spaces.
 */
using System;

namespace Dot.StreamObject
{
    public class LogisticException : Exception
    {
        public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }

        public string Name { get; set; }
        public string Logistic { get; set; }
        public string Refx { get; set; }
    }
}
