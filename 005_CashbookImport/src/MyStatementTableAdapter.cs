// Helper class to make TableAdapter load items with particular status

namespace CashbookImport
{
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]

    public class MyStatementTableAdapter : CashbookImport.StatementDataSetTableAdapters.StatementTableAdapter
    {   
        /// <summary>
        /// Loads into dataTable the rows returned by the fourth query in CommandCollection, using
        /// Posted as its first parameter, and returns the row count that Fill reports.
        /// </summary>
        public override int FillByPosted(StatementDataSet.StatementDataTable dataTable, bool? Posted) 
        {
            // Fill runs whatever SelectCommand is set, so the query is swapped in before its
            // parameter is assigned.
            this.Adapter.SelectCommand = this.CommandCollection[3];
            if ((Posted.HasValue == true)) {
                this.Adapter.SelectCommand.Parameters[0].Value = Posted.Value;
            }
            else {
                // A null Posted is sent as a database NULL, since ADO.NET expects DBNull rather
                // than null for that.
                this.Adapter.SelectCommand.Parameters[0].Value = global::System.DBNull.Value;
            }
            // Without clearing, Fill adds to or merges with rows already in the table.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }

    }
}
