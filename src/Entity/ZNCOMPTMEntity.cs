/*
 * Holds one ZNCOMPTM row with a single mapped COMP_CODE column, which starts as an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class ZNCOMPTMEntity : EntityObject
	{
		#region "DB-Attribute"
		string _COMP_CODE = "";

		[AttributeMapping(TableName="ZNCOMPTM",ColumnName="COMP_CODE")]
		public string COMP_CODE
		{
			get { return _COMP_CODE; }
			set { _COMP_CODE = value; }
		}
		#endregion
	}
}
