/*
 * Carries the entity type, the row limit, one ordering column and a root Condition, which
 * StreamContext turns into a SELECT.
 */
using System;

namespace Dot.StreamObject
{
    public class CriteriaRetrieve
    {
        private Condition _Condition = new Condition();

        public CriteriaRetrieve(Type oType)
        {
            EntityType = oType;
        }

        public Type EntityType { get; set; }
        public int Top { get; set; }
        internal string ORDER_BY { get; set; }

        /// <summary>
        /// Returns the same root Condition on every call, so repeated calls add terms to one AND
        /// group.
        /// </summary>
        public Condition NewCondition()
        {
            return _Condition;
        }

        public void OrderBy(string cColumn, bool bAsc)
        {
            // Each call replaces the previous ordering; only one ORDER BY column is kept.
            ORDER_BY = Condition.Column(cColumn) + (bAsc ? " ASC" : " DESC");
        }
    }
}
