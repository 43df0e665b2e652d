// Replacement of the Ixlelin framework (Dot.StreamObject), which can't be had: entities over SQLite.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using Ixlelin.Framework;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        private string _Name = "", _TableName = "", _ColumnName = "";

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }
        public string ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }
    }

    public class EntityObject
    {
        private bool _Verified = false;

        public bool Verified
        {
            get { return _Verified; }
            set { _Verified = value; }
        }

        internal static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings(Type objType)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> listMap = new List<KeyValuePair<PropertyInfo, AttributeMapping>>();
            foreach (PropertyInfo objProperty in objType.GetProperties())
            {
                AttributeMapping objMap = (AttributeMapping)Attribute.GetCustomAttribute(objProperty, typeof(AttributeMapping));
                if (objMap != null)
                {
                    listMap.Add(new KeyValuePair<PropertyInfo, AttributeMapping>(objProperty, objMap));
                }
            }
            return listMap;
        }
    }

    /// <summary>
    /// One group of terms: its terms are AND-ed; its children are OR-ed together, and that group is AND-ed with the terms.
    /// </summary>
    public class Condition
    {
        private List<string> _Terms = new List<string>();
        private List<Condition> _Children = new List<Condition>();

        public void Equals(string cColumn, string cValue) { Add(cColumn, " = ", cValue); }
        public void GreaterThan(string cColumn, string cValue) { Add(cColumn, " > ", cValue); }
        public void LessThan(string cColumn, string cValue) { Add(cColumn, " < ", cValue); }

        /// <summary>Column contains value, case-insensitive; an empty column or value adds nothing.</summary>
        public void Expression(string cColumn, string cValue)
        {
            if (!String.IsNullOrEmpty(cColumn) && !String.IsNullOrEmpty(cValue))
            {
                _Terms.Add("instr(lower(" + Column(cColumn) + "), lower(" + Literal(cValue) + ")) > 0");
            }
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition();
            _Children.Add(objCondition);
            return objCondition;
        }

        private void Add(string cColumn, string cOperator, string cValue)
        {
            _Terms.Add(Column(cColumn) + cOperator + Literal(cValue));
        }

        internal string Sql()
        {
            List<string> listPart = _Terms.Select(x => "(" + x + ")").ToList();
            string strOr = Join(_Children, " OR ");
            if (strOr != "")
            {
                listPart.Add("(" + strOr + ")");
            }
            return String.Join(" AND ", listPart);
        }

        internal static string Join(IEnumerable<Condition> listCondition, string cSeparator)
        {
            return String.Join(cSeparator, listCondition.Select(x => x.Sql()).Where(x => x != "").Select(x => "(" + x + ")"));
        }

        /// <summary>COLUMN or TABLE.COLUMN as a quoted SQL name.</summary>
        internal static string Column(string cColumn)
        {
            return String.Join(".", cColumn.Split('.').Select(x => "\"" + x.Replace("\"", "\"\"") + "\""));
        }

        internal static string Literal(string cValue)
        {
            return "'" + (cValue ?? "").Replace("'", "''") + "'";
        }
    }

    public class CriteriaRetrieve
    {
        private int _Top = 0;
        private Type _EntityType;
        private List<Condition> _Conditions = new List<Condition>();
        private List<string> _OrderBy = new List<string>();

        public CriteriaRetrieve(Type objType)
        {
            _EntityType = objType;
        }

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition();
            _Conditions.Add(objCondition);
            return objCondition;
        }

        public void OrderBy(string cColumn, bool bAscending)
        {
            _OrderBy.Add(Condition.Column(cColumn) + (bAscending ? " ASC" : " DESC"));
        }

        internal Type EntityType
        {
            get { return _EntityType; }
        }

        internal string Sql(string cSelect)
        {
            string strWhere = Condition.Join(_Conditions, " AND ");
            return cSelect + (strWhere != "" ? " WHERE " + strWhere : "")
                + (_OrderBy.Count > 0 ? " ORDER BY " + String.Join(", ", _OrderBy) : "")
                + (_Top > 0 ? " LIMIT " + _Top : "");
        }
    }

    public class StreamContext
    {
        private string _ConnectionString;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;

        public StreamContext(string cDbName)
        {
            _ConnectionString = ConfigurationManager.ConnectionStrings[cDbName].ConnectionString;
        }

        /// <summary>True opens one connection for this context and starts a transaction on it.</summary>
        public bool Writeable
        {
            get { return _Connection != null; }
            set
            {
                if (value && _Connection == null)
                {
                    _Connection = Open();
                    _Transaction = _Connection.BeginTransaction();
                }
            }
        }

        public void Commit()
        {
            if (_Transaction != null) { _Transaction.Commit(); _Transaction = null; }
        }

        public void RollBack()
        {
            if (_Transaction != null) { _Transaction.Rollback(); _Transaction = null; }
        }

        public void Close()
        {
            RollBack();
            if (_Connection != null) { _Connection.Close(); _Connection = null; }
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> listMap = EntityObject.Mappings(objCriteria.EntityType);
            string strSelect = "SELECT " + String.Join(", ", listMap.Select(x => Condition.Column(x.Value.ColumnName)))
                + " FROM " + Condition.Column(listMap[0].Value.TableName);
            List<EntityObject> listEntity = new List<EntityObject>();
            foreach (VContexts objRow in Query(objCriteria.Sql(strSelect)))
            {
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                Load(objEntity, listMap, objRow);
                listEntity.Add(objEntity);
            }
            return listEntity;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            return RetrieveEntitys(objCriteria).Cast<T>().ToList();
        }

        /// <summary>The first entity the criteria find, null when none.</summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            return RetrieveEntitys(objCriteria).FirstOrDefault();
        }

        /// <summary>Loads the entity by its key; Verified says if it was found.</summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> listMap = EntityObject.Mappings(objEntity.GetType());
            List<VContexts> listRow = Query("SELECT * FROM " + Condition.Column(listMap[0].Value.TableName) + KeyWhere(objEntity, listMap));
            objEntity.Verified = listRow.Count > 0;
            if (objEntity.Verified)
            {
                Load(objEntity, listMap, listRow[0]);
            }
        }

        /// <summary>UPDATE by key when the entity is Verified, else INSERT.</summary>
        public void SaveChanges(EntityObject objEntity)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> listMap = EntityObject.Mappings(objEntity.GetType());
            string strTable = Condition.Column(listMap[0].Value.TableName);
            object[] aryValue = listMap.Select(x => Value(x.Key.GetValue(objEntity))).ToArray();
            if (objEntity.Verified)
            {
                Execute("UPDATE " + strTable + " SET " + String.Join(", ", listMap.Select((x, i) => Condition.Column(x.Value.ColumnName) + " = @" + i))
                    + KeyWhere(objEntity, listMap), aryValue);
            }
            else
            {
                Execute("INSERT INTO " + strTable + " (" + String.Join(", ", listMap.Select(x => Condition.Column(x.Value.ColumnName)))
                    + ") VALUES (" + String.Join(", ", listMap.Select((x, i) => "@" + i)) + ")", aryValue);
            }
            objEntity.Verified = true;
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> listMap = EntityObject.Mappings(objEntity.GetType());
            Execute("DELETE FROM " + Condition.Column(listMap[0].Value.TableName) + KeyWhere(objEntity, listMap));
        }

        private string KeyWhere(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> listMap)
        {
            Condition objCondition = new Condition();
            foreach (VContexts objColumn in Query("PRAGMA table_info(" + Condition.Column(listMap[0].Value.TableName) + ")"))
            {
                if (objColumn.getInteger("pk") > 0)
                {
                    object objValue = Value(listMap.First(x => x.Value.ColumnName == objColumn["name"]).Key.GetValue(objEntity));
                    objCondition.Equals(objColumn["name"], Convert.ToString(objValue, CultureInfo.InvariantCulture));
                }
            }
            return " WHERE " + objCondition.Sql();
        }

        private static void Load(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> listMap, VContexts objRow)
        {
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMap in listMap)
            {
                string strValue = objRow[objMap.Value.ColumnName];
                Type objType = objMap.Key.PropertyType;
                if (objType == typeof(DateTime))
                {
                    objMap.Key.SetValue(objEntity, strValue == "" ? DateTime.MinValue : DateTime.Parse(strValue, CultureInfo.InvariantCulture));
                }
                else if (objType == typeof(string))
                {
                    objMap.Key.SetValue(objEntity, strValue);
                }
                else
                {
                    objMap.Key.SetValue(objEntity, Convert.ChangeType(strValue == "" ? "0" : strValue, objType, CultureInfo.InvariantCulture));
                }
            }
            objEntity.Verified = true;
        }

        private static object Value(object objValue)
        {
            if (objValue is DateTime)
            {
                DateTime dtValue = (DateTime)objValue;
                return dtValue == DateTime.MinValue ? null : dtValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return objValue;
        }

        private SqliteConnection Open()
        {
            SqliteConnection objConnection = new SqliteConnection(_ConnectionString);
            objConnection.Open();
            return objConnection;
        }

        /// <summary>Runs cSQL (parameters @0, @1, ...) on this context's connection, or on one of its own when none is open.</summary>
        internal List<VContexts> Query(string cSQL, params object[] aryArgs)
        {
            List<VContexts> listRow = new List<VContexts>();
            Run(cSQL, aryArgs, objCommand =>
            {
                using (SqliteDataReader objReader = objCommand.ExecuteReader())
                {
                    while (objReader.Read())
                    {
                        VContexts objRow = new VContexts();
                        for (int i = 0; i < objReader.FieldCount; i++)
                        {
                            objRow[objReader.GetName(i)] = Convert.ToString(objReader.GetValue(i), CultureInfo.InvariantCulture);
                        }
                        listRow.Add(objRow);
                    }
                }
            });
            return listRow;
        }

        internal void Execute(string cSQL, params object[] aryArgs)
        {
            Run(cSQL, aryArgs, objCommand => objCommand.ExecuteNonQuery());
        }

        private void Run(string cSQL, object[] aryArgs, Action<SqliteCommand> objAction)
        {
            SqliteConnection objConnection = _Connection ?? Open();
            try
            {
                using (SqliteCommand objCommand = objConnection.CreateCommand())
                {
                    objCommand.CommandText = cSQL;
                    for (int i = 0; i < aryArgs.Length; i++)
                    {
                        objCommand.Parameters.AddWithValue("@" + i, aryArgs[i] ?? DBNull.Value);
                    }
                    objAction(objCommand);
                }
            }
            finally
            {
                if (objConnection != _Connection) { objConnection.Close(); }
            }
        }
    }

    public class QueryRows
    {
        private StreamContext _Trans;
        private string _CommandText = "";
        private int _Top = 0;
        private int _Row = 0;
        private List<VContexts> _Rows = new List<VContexts>();

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public string CommandText
        {
            get { return _CommandText; }
            set { _CommandText = value; }
        }
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }
        public bool EOF
        {
            get { return _Row >= _Rows.Count || (_Top > 0 && _Row >= _Top); }
        }
        public string this[int iColumn]
        {
            get { return _Rows[_Row].Values.ElementAt(iColumn); }
        }

        public void Open()
        {
            _Rows = _Trans.Query(_CommandText);
            _Row = 0;
        }
        public void MoveNext() { _Row++; }
        public void Close() { _Rows.Clear(); }
    }
}
