/*
 * Carries the values of one FGNHDTM row as an EntityObject subclass, and AttributeMapping pairs
 * each property with a column of that table. Its FG_NO, COMP_CODE, TRANS_CODE, WH_CODE and
 * ODTP_CODE columns share their names with columns mapped by FGNDTLMEntity, ZNCOMPTMEntity,
 * TRANCDMEntity, WHCDTBMEntity and ZUODTPTMEntity. The properties are plain get/set pairs over
 * private fields with no checks, so any value, null included, is stored as given.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class FGNHDTMEntity : EntityObject
	{
		#region "DB-Attribute"
		/// <summary>
		/// Every string field in this class starts as an empty string, so a new instance reads ""
		/// rather than null until a value is assigned.
		/// </summary>
		string _FG_NO = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="FG_NO")]
		public string FG_NO
		{
			get { return _FG_NO; }
			set { _FG_NO = value; }
		}

		string _COMP_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="COMP_CODE")]
		public string COMP_CODE
		{
			get { return _COMP_CODE; }
			set { _COMP_CODE = value; }
		}

		string _ODTP_STATUS = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ODTP_STATUS")]
		public string ODTP_STATUS
		{
			get { return _ODTP_STATUS; }
			set { _ODTP_STATUS = value; }
		}

		string _TRANS_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="TRANS_CODE")]
		public string TRANS_CODE
		{
			get { return _TRANS_CODE; }
			set { _TRANS_CODE = value; }
		}

		string _WH_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="WH_CODE")]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { _WH_CODE = value; }
		}

		/// <summary>
		/// With no initializer, a DateTime field holds default(DateTime), which equals
		/// DateTime.MinValue, until a value is set; the same holds for ZADD_DATE and ZCHG_DATE.
		/// </summary>
		System.DateTime _TRANS_DATE;

		[AttributeMapping(TableName="FGNHDTM",ColumnName="TRANS_DATE")]
		public System.DateTime TRANS_DATE
		{
			get { return _TRANS_DATE; }
			set { _TRANS_DATE = value; }
		}

		/// <summary>
		/// ODTP_CODE has the same column name as ZUODTPTMEntity.ODTP_CODE, while ODTP_STATUS is a
		/// separate column of this table.
		/// </summary>
		string _ODTP_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ODTP_CODE")]
		public string ODTP_CODE
		{
			get { return _ODTP_CODE; }
			set { _ODTP_CODE = value; }
		}

		string _REFX_NO = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="REFX_NO")]
		public string REFX_NO
		{
			get { return _REFX_NO; }
			set { _REFX_NO = value; }
		}

		string _DOC_NO = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="DOC_NO")]
		public string DOC_NO
		{
			get { return _DOC_NO; }
			set { _DOC_NO = value; }
		}

		string _FGN_ODTP_RMKS = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="FGN_ODTP_RMKS")]
		public string FGN_ODTP_RMKS
		{
			get { return _FGN_ODTP_RMKS; }
			set { _FGN_ODTP_RMKS = value; }
		}

		/// <summary>
		/// ZADD_DATE/ZADD_USER and ZCHG_DATE/ZCHG_USER form two separate date and user pairs;
		/// nothing here fills them, so each stays at its default until the caller assigns it.
		/// </summary>
		System.DateTime _ZADD_DATE;

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZADD_DATE")]
		public System.DateTime ZADD_DATE
		{
			get { return _ZADD_DATE; }
			set { _ZADD_DATE = value; }
		}

		string _ZADD_USER = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZADD_USER")]
		public string ZADD_USER
		{
			get { return _ZADD_USER; }
			set { _ZADD_USER = value; }
		}

		System.DateTime _ZCHG_DATE;

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZCHG_DATE")]
		public System.DateTime ZCHG_DATE
		{
			get { return _ZCHG_DATE; }
			set { _ZCHG_DATE = value; }
		}

		string _ZCHG_USER = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZCHG_USER")]
		public string ZCHG_USER
		{
			get { return _ZCHG_USER; }
			set { _ZCHG_USER = value; }
		}

		/// <summary>
		/// The six ZSECURITY_CODE columns are independent strings; the setters do not trim, compare
		/// or validate them against each other.
		/// </summary>
		string _ZSECURITY_CODE1 = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1
		{
			get { return _ZSECURITY_CODE1; }
			set { _ZSECURITY_CODE1 = value; }
		}

		string _ZSECURITY_CODE2 = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2
		{
			get { return _ZSECURITY_CODE2; }
			set { _ZSECURITY_CODE2 = value; }
		}

		string _ZSECURITY_CODE3 = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3
		{
			get { return _ZSECURITY_CODE3; }
			set { _ZSECURITY_CODE3 = value; }
		}

		string _ZSECURITY_CODE4 = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4
		{
			get { return _ZSECURITY_CODE4; }
			set { _ZSECURITY_CODE4 = value; }
		}

		string _ZSECURITY_CODE5 = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5
		{
			get { return _ZSECURITY_CODE5; }
			set { _ZSECURITY_CODE5 = value; }
		}

		string _ZSECURITY_CODE6 = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6
		{
			get { return _ZSECURITY_CODE6; }
			set { _ZSECURITY_CODE6 = value; }
		}

		/// <summary>
		/// This is the only int in the class; with no initializer it reads 0 until set.
		/// </summary>
		int _ZSECURITY_RIGHT;

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT
		{
			get { return _ZSECURITY_RIGHT; }
			set { _ZSECURITY_RIGHT = value; }
		}
		#endregion
	}
}
