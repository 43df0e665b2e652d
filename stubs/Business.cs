// Replacement of the Ixlelin framework (Ixlelin.Framework.Business), which can't be had: rights, settings, defaults,
// running numbers and the query statements, over the framework tables (ZZ*).
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        private StreamContext _Trans;
        private string _ZZLiveBlock = "", _ZZLOGON_ID = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
    }

    public class ZZSetting : BLogic
    {
        /// <summary>The ZZSETTING value, else cDefault; "YES" is true.</summary>
        public bool getBoolean(string cSETTING_CODE, string cDefault)
        {
            List<VContexts> listRow = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @0", cSETTING_CODE);
            return (listRow.Count > 0 ? listRow[0]["SETTING_VALUE"] : cDefault) == "YES";
        }
    }

    public class ZZDefault : BLogic
    {
        private string _UID_CODE = "";

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        /// <summary>The ZZDEFAULT value of the field when cValue is empty, else cValue.</summary>
        public string getDefault(string cFIELD_NAME, string cValue)
        {
            if (!String.IsNullOrEmpty(cValue))
            {
                return cValue;
            }
            List<VContexts> listRow = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @0 AND FIELD_NAME = @1", _UID_CODE, cFIELD_NAME);
            return listRow.Count > 0 ? listRow[0]["DEFAULT_VALUE"] : "";
        }

        /// <summary>The same for an empty date; TODAY means today.</summary>
        public DateTime getDefault(string cFIELD_NAME, DateTime dtValue)
        {
            if (dtValue != DateTime.MinValue)
            {
                return dtValue;
            }
            string strValue = getDefault(cFIELD_NAME, "");
            return strValue == "TODAY" ? DateTime.Today : new Util.XConvert().ToDateTime(strValue);
        }
    }

    public class ZZDocsPermission : BLogic
    {
        /// <summary>True when the user holds that right on the screen (a ZZRIGHT row).</summary>
        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
        {
            return Trans.Query("SELECT 1 FROM ZZRIGHT WHERE UID_CODE = @0 AND LOGON_ID = @1 AND RIGHT_CODE = @2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
        }
    }

    /// <summary>
    /// The user's security codes. AccessCondition, UpdateCondition and DeleteCondition are a plain stand-in:
    /// no row-level rules are defined, so they filter no rows.
    /// </summary>
    public class ZZDataPermission : BLogic
    {
        private string _TABLE_NAME = "";
        private VContexts _ACCESS_AUTH = new VContexts();

        public string TABLE_NAME
        {
            get { return _TABLE_NAME; }
            set { _TABLE_NAME = value; }
        }
        public VContexts ACCESS_AUTH
        {
            get { return _ACCESS_AUTH; }
        }

        public void DataAccessRight()
        {
            List<VContexts> listRow = Trans.Query("SELECT * FROM ZZUSER WHERE LOGON_ID = @0", ZZLOGON_ID);
            _ACCESS_AUTH = listRow.Count > 0 ? listRow[0] : new VContexts();
        }

        public void AccessCondition(Condition objCondition) { }
        public void UpdateCondition(Condition objCondition) { }
        public void DeleteCondition(Condition objCondition) { }
    }

    /// <summary>Next running number of (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE), stored in the caller's transaction.</summary>
    public class ZZHDKeyLib : BLogic
    {
        private string _COMP_CODE = "", _ODTP_CODE = "", _ODTP_CLASS_CODE = "", _ORD_NO = "";

        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }
        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }
        public string ODTP_CLASS_CODE
        {
            get { return _ODTP_CLASS_CODE; }
            set { _ODTP_CLASS_CODE = value; }
        }
        public string ORD_NO
        {
            get { return _ORD_NO; }
        }

        public void Process()
        {
            const string strKey = " WHERE COMP_CODE = @0 AND ODTP_CODE = @1 AND ODTP_CLASS_CODE = @2";
            List<VContexts> listRow = Trans.Query("SELECT LAST_NO FROM ZZHDKEY" + strKey, _COMP_CODE, _ODTP_CODE, _ODTP_CLASS_CODE);
            int iNo = listRow.Count > 0 ? listRow[0].getInteger("LAST_NO") + 1 : 1;
            Trans.Execute(listRow.Count > 0 ? "UPDATE ZZHDKEY SET LAST_NO = @3" + strKey
                : "INSERT INTO ZZHDKEY (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, LAST_NO) VALUES (@0, @1, @2, @3)",
                _COMP_CODE, _ODTP_CODE, _ODTP_CLASS_CODE, iNo);
            _ORD_NO = _ODTP_CODE + iNo.ToString("000000");
        }
    }

    public class ZZCOLUMN : BLogic
    {
        private bool _PK_COLUMN_BIT = false;

        public bool PK_COLUMN_BIT
        {
            get { return _PK_COLUMN_BIT; }
        }

        public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME)
        {
            _PK_COLUMN_BIT = Trans.Query("PRAGMA table_info(" + Condition.Column(cTABLE_NAME) + ")")
                .Any(x => x["name"] == cCOLUMN_NAME && x.getInteger("pk") > 0);
        }
    }

    /// <summary>The columns of a ZZUSQL query, in ORDINAL order.</summary>
    public class ZZSQLStatement : BLogic
    {
        private string _UID_CODE = "";
        private int _Restrict = 0;
        private ZZQLite _oZZQLite = new ZZQLite();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }
        public ZZQLite oZZQLite
        {
            get { return _oZZQLite; }
        }

        public void Process(string cUSQL_CODE)
        {
            _oZZQLite = new ZZQLite();
            _oZZQLite.Restrict = _Restrict;
            foreach (VContexts objRow in Trans.Query("SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQL WHERE USQL_CODE = @0 ORDER BY ORDINAL", cUSQL_CODE))
            {
                AttributeMapping objMap = new AttributeMapping();
                objMap.TableName = objRow["TABLE_NAME"];
                objMap.ColumnName = objRow["COLUMN_NAME"];
                objMap.Name = objRow["COLUMN_NAME"];
                _oZZQLite.AttributeMappings.Add(objMap);
            }
        }
    }

    public class ZZQLite
    {
        private int _Restrict = 0;
        private string _SQLStatement = "";
        private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
        private List<Condition> _Where = new List<Condition>();

        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }
        public string SQLStatement
        {
            get { return _SQLStatement; }
        }
        public List<AttributeMapping> AttributeMappings
        {
            get { return _AttributeMappings; }
        }

        /// <summary>
        /// "" = the one column contains cValue; ZZLOOKUP_ANY_COLUMN = any of the ;-separated columns contains it.
        /// Empty parts add nothing.
        /// </summary>
        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            Condition objCondition = new Condition();
            if (cMode == "ZZLOOKUP_ANY_COLUMN")
            {
                foreach (string strColumn in (cColumns ?? "").Split(';'))
                {
                    objCondition.NewCondition().Expression(strColumn, cValue);
                }
            }
            else
            {
                objCondition.Expression(cColumns, cValue);
            }
            _Where.Add(objCondition);
        }

        public void Make()
        {
            string strWhere = Condition.Join(_Where, " AND ");
            _SQLStatement = "SELECT " + String.Join(", ", _AttributeMappings.Select(x => Condition.Column(x.TableName + "." + x.ColumnName)
                    + " AS " + Condition.Column(x.TableName + x.ColumnName)))
                + " FROM " + String.Join(", ", _AttributeMappings.Select(x => Condition.Column(x.TableName)).Distinct())
                + (strWhere != "" ? " WHERE " + strWhere : "")
                + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
        }
    }
}
