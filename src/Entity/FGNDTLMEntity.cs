/*
 * Holds one FGNDTLM row as an EntityObject, and AttributeMapping ties each property to its column;
 * FG_NO starts empty and LINE_NO starts at zero.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class FGNDTLMEntity : EntityObject
	{
		#region "DB-Attribute"
		string _FG_NO = "";

		[AttributeMapping(TableName="FGNDTLM",ColumnName="FG_NO")]
		public string FG_NO
		{
			get { return _FG_NO; }
			set { _FG_NO = value; }
		}

		int _LINE_NO;

		[AttributeMapping(TableName="FGNDTLM",ColumnName="LINE_NO")]
		public int LINE_NO
		{
			get { return _LINE_NO; }
			set { _LINE_NO = value; }
		}
		#endregion
	}
}
