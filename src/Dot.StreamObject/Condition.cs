/*
 * Builds a parameterized SQL WHERE fragment from column terms and nested child conditions. Each
 * term stores a format string with a {0} placeholder, and its value is stored separately. ToSql
 * fills each placeholder with an @pN name taken from the current length of the shared value list,
 * so the names match the order in which the values are appended. Terms in one condition are joined
 * with AND; non-empty children are joined with OR and added as one more AND part.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class Condition
    {
        private List<string> _Terms = new List<string>();
        private List<object> _Values = new List<object>();
        private List<Condition> _Children = new List<Condition>();

        public void Equals(string cColumn, object oValue)
        {
            AddTerm(cColumn, " = {0}", oValue);
        }

        public void GreaterThan(string cColumn, object oValue)
        {
            AddTerm(cColumn, " > {0}", oValue);
        }

        public void LessThan(string cColumn, object oValue)
        {
            AddTerm(cColumn, " < {0}", oValue);
        }

        public void Expression(string cColumn, object oValue)
        {
            // The wildcards are concatenated around the parameter in SQL, e.g. "NAME" LIKE '%' ||
            // @p0 || '%', so the bound value itself holds no wildcards.
            AddTerm(cColumn, " LIKE '%' || {0} || '%'", oValue);
        }

        public Condition NewCondition()
        {
            Condition oCondition = new Condition();
            _Children.Add(oCondition);
            return oCondition;
        }

        private void AddTerm(string cColumn, string cOperator, object oValue)
        {
            // An empty column name adds no term and no value, so terms and values stay
            // index-aligned.
            if (cColumn != "")
            {
                _Terms.Add(Column(cColumn) + cOperator);
                _Values.Add(oValue);
            }
        }

        internal static string Column(string cColumn)
        {
            // Keeps only the text after the last dot, doubles embedded double quotes, then quotes
            // the result: "T.NAME" gives "NAME", and a"b gives "a""b".
            return "\"" + cColumn.Substring(cColumn.LastIndexOf('.') + 1).Replace("\"", "\"\"") + "\"";
        }

        internal string ToSql(List<object> objValues)
        {
            List<string> oParts = new List<string>();
            for (int i = 0; i < _Terms.Count; i++)
            {
                // If objValues already holds 2 values, the term becomes "X" = @p2 and its value is
                // appended at index 2, so the name and the position agree.
                oParts.Add(string.Format(_Terms[i], "@p" + objValues.Count));
                objValues.Add(_Values[i]);
            }
            List<string> oChildren = new List<string>();
            foreach (Condition oChild in _Children)
            {
                string cChild = oChild.ToSql(objValues);
                // Children that render empty are skipped, so no empty "()" appears inside the OR
                // group.
                if (cChild != "")
                {
                    oChildren.Add(cChild);
                }
            }
            if (oChildren.Count > 0)
            {
                oParts.Add("(" + string.Join(" OR ", oChildren) + ")");
            }
            // With no terms and no non-empty children the result is "", which lets callers leave
            // out WHERE entirely.
            return oParts.Count == 0 ? "" : "(" + string.Join(" AND ", oParts) + ")";
        }
    }
}
