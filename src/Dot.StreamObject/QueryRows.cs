/*
 * Forward-only cursor over a command run through StreamContext.Execute. Open executes CommandText
 * and reads the first row, the indexer reads columns of the current row, MoveNext advances, and
 * Close disposes the reader.
 */
using System.Data;

namespace Dot.StreamObject
{
    public class QueryRows
    {
        private StreamContext _Trans;
        private IDataReader _Reader;
        private int _Read;
        /// <summary>
        /// Starts true, so EOF reports true before Open is called.
        /// </summary>
        private bool _EOF = true;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public string CommandText { get; set; }
        public int Top { get; set; }

        public bool EOF
        {
            // _Read counts every Read, including the one made in Open. With Top = 2: Open sets
            // _Read to 1, the next MoveNext sets it to 2, and the third read makes it 3 > 2, so
            // exactly two rows are offered.
            get { return _EOF || (Top > 0 && _Read > Top); }
        }

        public object this[int iIndex]
        {
            get { return _Reader.GetValue(iIndex); }
        }

        public void Open()
        {
            _Reader = _Trans.Execute(CommandText);
            MoveNext();
        }

        public void MoveNext()
        {
            _EOF = !_Reader.Read();
            _Read++;
        }

        public void Close()
        {
            _Reader.Dispose();
        }
    }
}
