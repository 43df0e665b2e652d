/*
 * Holds one ZUODTPTM row with a single mapped ODTP_CODE column, which starts as an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class ZUODTPTMEntity : EntityObject
	{
		#region "DB-Attribute"
		string _ODTP_CODE = "";

		[AttributeMapping(TableName="ZUODTPTM",ColumnName="ODTP_CODE")]
		public string ODTP_CODE
		{
			get { return _ODTP_CODE; }
			set { _ODTP_CODE = value; }
		}
		#endregion
	}
}
