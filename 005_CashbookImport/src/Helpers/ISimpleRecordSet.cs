/*
 * Declares a dispatch-only COM interface for a record set that is walked with a cursor and read or
 * written by field index or name. No DispId values are pinned, so dispatch IDs are not fixed here.
 */
using System.Runtime.InteropServices;

namespace CashbookImport.Helpers
{
    /// <summary>
    /// ISimpleRecordSet
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("AE3D9251-97BC-41C7-AE80-7F490B709BA7")]
    public interface ISimpleRecordSet
    {
        int FieldCount { get; }
        int GetInt(string fieldName, int defaultVal = 0);
        object GetValue(int fieldIdx);
        object GetValue(string fieldName);
        string FieldName(int idx);
        /// <summary>
        /// The Optional attribute lets COM callers omit defaultVal; unlike GetInt, no C# default
        /// value is declared.
        /// </summary>
        string GetString(string fieldName, [Optional] string defaultVal);
        void First();
        void Last();
        void NewRecord();
        bool Next();
        void SetValue(int fieldIdx, object value);
        void SetValue(string fieldName, object value);
        void ResetCursor();
    }
}
