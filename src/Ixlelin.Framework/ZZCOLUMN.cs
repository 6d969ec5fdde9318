/*
 * Records whether a column belongs to a table's primary key, using Trans.PrimaryKeys. getDefault
 * must run before PK_COLUMN_BIT is read.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZCOLUMN
    {
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; set; }

        public void getDefault(string cTable, string cColumn)
        {
            PK_COLUMN_BIT = Trans.PrimaryKeys(cTable).Contains(cColumn);
        }
    }
}
