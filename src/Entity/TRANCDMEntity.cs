/*
 * Holds one TRANCDM row as an EntityObject with three string properties mapped through
 * AttributeMapping, each empty rather than null until set; TRANS_CODE and WH_CODE share column
 * names with FGNHDTMEntity.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class TRANCDMEntity : EntityObject
	{
		#region "DB-Attribute"
		string _TRANS_CODE = "";

		[AttributeMapping(TableName="TRANCDM",ColumnName="TRANS_CODE")]
		public string TRANS_CODE
		{
			get { return _TRANS_CODE; }
			set { _TRANS_CODE = value; }
		}

		string _TRANS_ODTP_CODE = "";

		[AttributeMapping(TableName="TRANCDM",ColumnName="TRANS_ODTP_CODE")]
		public string TRANS_ODTP_CODE
		{
			get { return _TRANS_ODTP_CODE; }
			set { _TRANS_ODTP_CODE = value; }
		}

		string _WH_CODE = "";

		[AttributeMapping(TableName="TRANCDM",ColumnName="WH_CODE")]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { _WH_CODE = value; }
		}
		#endregion
	}
}
