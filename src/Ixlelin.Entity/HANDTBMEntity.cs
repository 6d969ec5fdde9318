/*
 * Entity for the HANDTBM table. Each property carries AttributeMapping with the table and column
 * names, which StreamContext reads by reflection to build SQL and to copy values in and out.
 * String properties default to "", so inserting a new entity writes empty strings rather than
 * NULL. Key columns are not marked here; StreamContext reads them from the database schema. The
 * SELECT and INSERT column order follows the property order.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class HANDTBMEntity : EntityObject
    {
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "HAND_CODE")]
        public string HAND_CODE { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "HAND_NAME01")]
        public string HAND_NAME01 { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "DIRECT_LINE")]
        public string DIRECT_LINE { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "MAIL_ADDR")]
        public string MAIL_ADDR { get; set; } = "";
        /// <summary>
        /// Left unset, this holds DateTime.MinValue, which Execute binds as NULL; a NULL read back
        /// becomes MinValue again.
        /// </summary>
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE { get; set; }
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZADD_USER")]
        public string ZADD_USER { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE { get; set; }
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1 { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2 { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3 { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4 { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5 { get; set; } = "";
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6 { get; set; } = "";
        /// <summary>
        /// A NULL in the database is read back as 0.
        /// </summary>
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT { get; set; }
    }
}
