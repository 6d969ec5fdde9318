using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using Ixlelin.Framework.Util;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    public class StreamContext
    {
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;
        private bool _Writeable;

        public StreamContext(string cDbName)
        {
            ConnectionStringSettings oSettings = ConfigurationManager.ConnectionStrings[cDbName];
            // A configured connection string named cDbName wins; otherwise a file beside the
            // process is used, e.g. "SALES" gives Data Source=SALES.db.
            _Connection = new SqliteConnection(oSettings != null ? oSettings.ConnectionString : "Data Source=" + cDbName + ".db");
            _Connection.Open();
        }

        public bool Writeable
        {
            get { return _Writeable; }
            set
            {
                _Writeable = value;
                // Setting true while a transaction exists keeps that transaction; setting false
                // leaves any open transaction running.
                if (_Writeable && _Transaction == null)
                {
                    _Transaction = _Connection.BeginTransaction();
                }
            }
        }

        public void Commit()
        {
            // Requires an open transaction, which exists only after Writeable was set true.
            _Transaction.Commit();
            _Transaction = null;
            // Reassigning the current value starts a fresh transaction when Writeable is still
            // true.
            Writeable = _Writeable;
        }

        public void RollBack()
        {
            _Transaction.Rollback();
            _Transaction = null;
            Writeable = _Writeable;
        }

        public void Close()
        {
            // Uncommitted work is rolled back before the connection closes.
            if (_Transaction != null)
            {
                _Transaction.Rollback();
                _Transaction = null;
            }
            _Connection.Close();
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            // Rows are created as objCriteria.EntityType, so the cast succeeds only when that type
            // is T or derives from T.
            return Retrieve(objCriteria).Cast<T>().ToList();
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            // Overwrites any Top already on the caller's criteria.
            objCriteria.Top = 1;
            return Retrieve(objCriteria).FirstOrDefault();
        }

        public void RetrieveEntity(EntityObject objEntity)
        {
            CriteriaRetrieve objCriteria = new CriteriaRetrieve(objEntity.GetType());
            // Builds equality terms for the primary-key columns from the entity's current property
            // values. When a row is found, every mapped property is copied back and Verified is
            // set; when no row is found, the entity is left unchanged.
            KeyCondition(objEntity, objCriteria.NewCondition());
            EntityObject objFound = RetrieveEntity(objCriteria);
            if (objFound != null)
            {
                foreach (PropertyInfo oProperty in Columns(objEntity.GetType()))
                {
                    oProperty.SetValue(objEntity, oProperty.GetValue(objFound));
                }
                objEntity.Verified = true;
            }
        }

        public void SaveChanges(EntityObject objEntity)
        {
            List<PropertyInfo> oColumns = Columns(objEntity.GetType());
            List<object> oValues = oColumns.Select(p => p.GetValue(objEntity)).ToList();
            List<string> oNames = oColumns.Select(p => Condition.Column(Mapping(p).ColumnName)).ToList();
            string cSql;
            if (objEntity.Verified)
            {
                Condition oKey = new Condition();
                KeyCondition(objEntity, oKey);
                // SET binds the n column values already in oValues as @p0..@p(n-1); oKey.ToSql
                // then appends the key values to the same list, so the WHERE clause continues at
                // @pn. For HANDTBM's 15 columns, SET uses @p0..@p14 and HAND_CODE in WHERE becomes
                // @p15.
                cSql = "UPDATE " + Condition.Column(Table(objEntity.GetType())) + " SET " + string.Join(", ", oNames.Select((n, i) => n + " = @p" + i)) + " WHERE " + oKey.ToSql(oValues);
            }
            else
            {
                // Binds the same n values in property order as @p0..@p(n-1).
                cSql = "INSERT INTO " + Condition.Column(Table(objEntity.GetType())) + " (" + string.Join(", ", oNames) + ") VALUES (" + string.Join(", ", oNames.Select((n, i) => "@p" + i)) + ")";
            }
            // The statement runs through ExecuteReader, and the reader is disposed at once because
            // no rows are needed.
            Execute(cSql, oValues.ToArray()).Dispose();
            // Marks the entity as stored, so a later save issues an UPDATE.
            objEntity.Verified = true;
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            List<object> oValues = new List<object>();
            Condition oKey = new Condition();
            KeyCondition(objEntity, oKey);
            string cWhere = oKey.ToSql(oValues);
            Execute("DELETE FROM " + Condition.Column(Table(objEntity.GetType())) + " WHERE " + cWhere, oValues.ToArray()).Dispose();
        }

        internal IDataReader Execute(string cSql, params object[] oValues)
        {
            SqliteCommand oCommand = _Connection.CreateCommand();
            // Null outside a transaction; otherwise the command runs inside the open one.
            oCommand.Transaction = _Transaction;
            oCommand.CommandText = cSql;
            for (int i = 0; i < oValues.Length; i++)
            {
                object oValue = oValues[i];
                // An unset DateTime property holds DateTime.MinValue, and it is stored as NULL.
                if (oValue is DateTime && (DateTime)oValue == DateTime.MinValue)
                {
                    oValue = DBNull.Value;
                }
                oCommand.Parameters.AddWithValue("@p" + i, oValue);
            }
            // The reader is returned open; the caller must dispose it.
            return oCommand.ExecuteReader();
        }

        internal List<VContexts> Select(string cSql, params object[] oValues)
        {
            List<VContexts> oRows = new List<VContexts>();
            using (IDataReader oReader = Execute(cSql, oValues))
            {
                while (oReader.Read())
                {
                    VContexts oRow = new VContexts();
                    for (int i = 0; i < oReader.FieldCount; i++)
                    {
                        // Every column is copied as a string into a VContexts keyed by the column
                        // name.
                        oRow[oReader.GetName(i)] = Convert.ToString(oReader.GetValue(i));
                    }
                    oRows.Add(oRow);
                }
            }
            return oRows;
        }

        internal List<string> PrimaryKeys(string cTable)
        {
            return Select("PRAGMA table_info(" + Condition.Column(cTable) + ")").Where(r => r.getInteger("pk") > 0).Select(r => r.getValue("name")).ToList();
        }

        private List<EntityObject> Retrieve(CriteriaRetrieve objCriteria)
        {
            List<PropertyInfo> oColumns = Columns(objCriteria.EntityType);
            List<object> oValues = new List<object>();
            // Collects the WHERE values in the same order in which ToSql numbered their
            // parameters.
            string cWhere = objCriteria.NewCondition().ToSql(oValues);
            // Columns are listed in Columns order, so reader ordinal i matches oColumns[i] below.
            string cSql = "SELECT " + string.Join(", ", oColumns.Select(p => Condition.Column(Mapping(p).ColumnName))) + " FROM " + Condition.Column(Table(objCriteria.EntityType))
                + (cWhere != "" ? " WHERE " + cWhere : "")
                + (objCriteria.ORDER_BY != null ? " ORDER BY " + objCriteria.ORDER_BY : "")
                + (objCriteria.Top > 0 ? " LIMIT " + objCriteria.Top : "");
            List<EntityObject> oEntitys = new List<EntityObject>();
            using (IDataReader oReader = Execute(cSql, oValues.ToArray()))
            {
                while (oReader.Read())
                {
                    EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                    for (int i = 0; i < oColumns.Count; i++)
                    {
                        object oValue = oReader.GetValue(i);
                        Type oType = oColumns[i].PropertyType;
                        if (oValue == DBNull.Value)
                        {
                            // NULL becomes "" for strings and, for value types, the default value
                            // from Activator.CreateInstance, such as 0 or DateTime.MinValue.
                            oValue = oType == typeof(string) ? "" : Activator.CreateInstance(oType);
                        }
                        // ChangeType adapts SQLite storage types to the property type, e.g. a
                        // stored integer read as long becomes int.
                        oColumns[i].SetValue(objEntity, Convert.ChangeType(oValue, oType));
                    }
                    objEntity.Verified = true;
                    oEntitys.Add(objEntity);
                }
            }
            return oEntitys;
        }

        private void KeyCondition(EntityObject objEntity, Condition oCondition)
        {
            List<string> oKeys = PrimaryKeys(Table(objEntity.GetType()));
            // Key names from the schema are matched against the ColumnName in each attribute; key
            // columns without a mapped property add no term.
            foreach (PropertyInfo oProperty in Columns(objEntity.GetType()).Where(p => oKeys.Contains(Mapping(p).ColumnName)))
            {
                oCondition.Equals(Mapping(oProperty).ColumnName, oProperty.GetValue(objEntity));
            }
        }

        private static AttributeMapping Mapping(PropertyInfo oProperty)
        {
            return (AttributeMapping)Attribute.GetCustomAttribute(oProperty, typeof(AttributeMapping));
        }

        private static List<PropertyInfo> Columns(Type oType)
        {
            // Only public properties carrying AttributeMapping count as columns.
            return oType.GetProperties().Where(p => Mapping(p) != null).ToList();
        }

        private static string Table(Type oType)
        {
            // The table name comes from the first mapped property, so a type needs at least one
            // mapped property.
            return Mapping(Columns(oType)[0]).TableName;
        }
    }
}
