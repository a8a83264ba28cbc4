using System.ComponentModel;
using DevExpress.XtraEditors.Repository;

namespace CashbookImport
{
    /// <summary>
    /// The account and project look-up of the grids, with the two columns that
    /// CustomLookupListDataAdapter filters its list on (FilterColumn from its start, FilterColumn2
    /// anywhere).
    /// </summary>
    public class RepositoryItemMyLookUpEdit : RepositoryItemLookUpEdit
    {
        public string FilterColumn
        {
            get { return CustomLookupListDataAdapter.FilterColumn; }
            set { CustomLookupListDataAdapter.FilterColumn = value; }
        }

        public string FilterColumn2
        {
            get { return CustomLookupListDataAdapter.FilterColumn2; }
            set { CustomLookupListDataAdapter.FilterColumn2 = value; }
        }

        /// <summary>The list the look-up shows; a new list raises ListChanged.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                base.DataSource = value;
                ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        public event ListChangedEventHandler ListChanged;

        /// <summary>The list keeps the rows that CustomLookupListDataAdapter keeps for the typed text.</summary>
        protected override DevExpress.XtraEditors.ListControls.LookUpListDataAdapter CreateDataAdapter()
        {
            return new CustomLookupListDataAdapter(this);
        }
    }
}
