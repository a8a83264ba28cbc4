/*
 * Holds one column-level result: a column name, numeric error code, message and severity, all set
 * together by the constructor and changeable afterwards.
 */
namespace Sage.PartnerAccounting.Modules
{
	
	public class ApprovalResult
	{
		public string ColumnName
		{
			get;
			set;
		}
		public int ErrorCode
		{
			get;
			set;
		}
		public ErrorSeverity Severity
		{
			get;
			set;
		}
		public string ErrorMessage
		{
			get;
			set;
		}
		public ApprovalResult(string columnName, int errCode, string errMessage, ErrorSeverity severity)
		{
			ColumnName = columnName;
			ErrorCode = errCode;
			ErrorMessage = errMessage;
			Severity = severity;
		}
	}
}
