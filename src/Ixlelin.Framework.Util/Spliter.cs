/*
 * Parses delimited key/value text into a VContexts. The constructor keeps the text, turning null
 * into "". Callers then set both separator characters and the Base64 flag and call Split, which
 * fills Values for the indexer to read.
 */
using System;
using System.Text;

namespace Ixlelin.Framework.Util
{
    public class Spliter
    {
        private string _Text;

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }

        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }
        internal VContexts Values { get; } = new VContexts();

        public string this[string cKey]
        {
            get { return Values[cKey]; }
        }

        public void Split()
        {
            // Empty pieces are dropped. With '|' and '=' as separators, "a=1|b=2" gives a→"1" and
            // b→"2". When DecodeBase64 is set, each piece is Base64-decoded as UTF-8 before it is
            // split.
            foreach (string cPiece in _Text.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPiece)) : cPiece;
                int i = cPair.IndexOf(Separatorb);
                // Requiring an index above 0 skips pieces that have no separator or start with it,
                // since these would give an empty key. A later duplicate key overwrites the
                // earlier value.
                if (i > 0)
                {
                    Values[cPair.Substring(0, i)] = cPair.Substring(i + 1);
                }
            }
        }
    }
}
