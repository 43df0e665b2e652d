/*
 * Holds one WHCDTBM row: a single mapped WH_CODE column, empty string until set.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class WHCDTBMEntity : EntityObject
	{
		#region "DB-Attribute"
		string _WH_CODE = "";

		[AttributeMapping(TableName="WHCDTBM",ColumnName="WH_CODE")]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { _WH_CODE = value; }
		}
		#endregion
	}
}
