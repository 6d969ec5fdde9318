/*
 * Wraps a string dictionary with lenient reads: a missing or null entry reads as "", and
 * getInteger and getBoolean build on that. Encode and Decode turn the whole set into '|'-joined
 * encoded pairs and back, using Spliter.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ixlelin.Framework.Util
{
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string cName]
        {
            get { return getValue(cName); }
            set { _Values[cName] = value; }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        public string getValue(string cName)
        {
            string cValue;
            // This never returns null, so callers can compare the result with "" directly.
            return _Values.TryGetValue(cName, out cValue) && cValue != null ? cValue : "";
        }

        public int getInteger(string cName)
        {
            int iValue;
            // When parsing fails, iValue stays 0, so a missing or non-numeric value reads as 0.
            int.TryParse(getValue(cName), out iValue);
            return iValue;
        }

        public bool getBoolean(string cName)
        {
            // ToUpper makes the check case-insensitive, so "yes" or "True" give true. Any other
            // text, including "", gives false.
            return new string[] { "Y", "YES", "1", "TRUE" }.Contains(getValue(cName).ToUpper());
        }

        internal string Encode()
        {
            // Each key=value pair is encoded as a single piece before joining. This matches
            // Decode, which splits on '|', decodes each piece and splits it at the first '='.
            return string.Join("|", _Values.Select(p => ZZGeneral.Base64Encoder(p.Key + "=" + p.Value)));
        }

        internal static VContexts Decode(string cText)
        {
            Spliter oSpliter = new Spliter(cText);
            oSpliter.Separator = '|';
            oSpliter.Separatorb = '=';
            oSpliter.DecodeBase64 = true;
            oSpliter.Split();
            return oSpliter.Values;
        }
    }
}
