/*
 * Builds a SELECT statement as text. The constructor turns a comma list of table.column names into
 * AttributeMappings, and AddXWhereClause and AddEqualClause collect conditions. Make then joins
 * everything into SQLStatement with ORDER BY 1 and an optional LIMIT, so call it after all clauses
 * are added.
 */
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Wxfs
{
    public class ZZQLite
    {
        private string _FROM;
        private int _Restrict;
        private List<string> _Where = new List<string>();

        public ZZQLite(string cColumns, string cFrom, int iRestrict)
        {
            _FROM = cFrom;
            _Restrict = iRestrict;
            foreach (string cColumn in cColumns.Split(','))
            {
                // Each entry must have the form "table.column"; an entry with no dot makes
                // cParts[1] throw IndexOutOfRangeException.
                string[] cParts = cColumn.Trim().Split('.');
                AttributeMappings.Add(new AttributeMapping { TableName = cParts[0], ColumnName = cParts[1], Name = cParts[1] });
            }
        }

        public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();
        public string SQLStatement { get; set; }

        public void AddXWhereClause(string cMode, string cColumn, string cValue)
        {
            // A blank column or value adds no condition, so an empty search leaves the query
            // unfiltered.
            if (cColumn == "" || cValue == "")
            {
                return;
            }
            // In ZZLOOKUP_ANY_COLUMN mode cColumn is a ';' list. For example, "A.X;B.Y" with "ab"
            // gives ("A"."X" LIKE '%' || 'ab' || '%' OR "B"."Y" LIKE '%' || 'ab' || '%').
            IEnumerable<string> oColumns = cMode == "ZZLOOKUP_ANY_COLUMN" ? cColumn.Split(';').Where(c => c != "") : new string[] { cColumn };
            _Where.Add("(" + string.Join(" OR ", oColumns.Select(c => Quote(c) + " LIKE '%' || " + Literal(cValue) + " || '%'")) + ")");
        }

        internal void AddEqualClause(string cColumn, string cValue)
        {
            _Where.Add(Quote(cColumn) + " = " + Literal(cValue));
        }

        public void Make()
        {
            // All collected conditions are joined with AND. _FROM is inserted as given, without
            // quoting, and a _Restrict of 0 or less means no LIMIT.
            SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.Select(a => Quote(a.TableName + "." + a.ColumnName))) + " FROM " + _FROM
                + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "")
                + " ORDER BY 1"
                + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
        }

        private static string Literal(string cValue)
        {
            // Single quotes are doubled, so it's becomes 'it''s'.
            return "'" + cValue.Replace("'", "''") + "'";
        }

        private static string Quote(string cColumn)
        {
            // Embedded double quotes are doubled and each dot-separated part is quoted, so T.COL
            // becomes "T"."COL".
            return "\"" + cColumn.Replace("\"", "\"\"").Replace(".", "\".\"") + "\"";
        }
    }
}
