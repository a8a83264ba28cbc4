/*
 * Builds the dropdown search filter for a lookup editor: a typed prefix keeps rows whose first
 * field starts with it or whose second field contains it. Both field names come from static
 * properties shared by every adapter instance, falling back to the editor's display member, value
 * member, or only column when unset.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ListControls;

namespace CashbookImport
{
    public class CustomLookupListDataAdapter : DevExpress.XtraEditors.ListControls.LookUpListDataAdapter
    {
        /// <summary>
        /// Static, so a value set here applies to all adapters in the process; null or empty means
        /// use the fallback.
        /// </summary>
        private static string filterField = null;
        private static string filterField2 = null;
		
        public CustomLookupListDataAdapter(RepositoryItemMyLookUpEdit item) : base(item)
        {
        }

        public static string FilterColumn
        {
            get { return filterField; }
            set { filterField = value; }
        }

        public static string FilterColumn2
        {
            get { return filterField2; }
            set { filterField2 = value; }
        }

        public override string FilterField
        {
            get
            {
                if (FilterColumn == null || FilterColumn == string.Empty)
                {
                    string field = Item.DisplayMember;
					if (field == string.Empty)
						field = Item.ValueMember;
					// Only a one-column lookup falls back to its column; with more columns and no
					// members set, an empty name is returned.
					if (field == string.Empty && Columns.Count == 1)
                        field = Columns[0].Name;
                    return field;
                }
                return FilterColumn;
            }
        }

        public string FilterField2
        {
            get
            {
                if (FilterColumn2 == null || FilterColumn2 == string.Empty)
                {
                    string field = Item.DisplayMember;
					if (field == string.Empty)
						field = Item.ValueMember;
					if (field == string.Empty && Columns.Count == 1)
                        field = Columns[0].Name;
                    return field;
                }
                return FilterColumn2;
            }
        }

        protected override string CreateFilterExpression()
        {
            // An empty prefix yields an empty expression, so no rows are filtered out.
            if (string.IsNullOrEmpty(FilterPrefix))
                return string.Empty;
            // If neither static column is set, both operands name the same field, so a row matches
            // whenever that field contains the prefix, since Contains also covers StartsWith.
            return GroupOperator.
                Combine(
                GroupOperatorType.Or,
                new FunctionOperator(FunctionOperatorType.StartsWith, new OperandProperty(FilterField), FilterPrefix),
                new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(FilterField2), FilterPrefix)
                ).ToString();
        }
    }
}
