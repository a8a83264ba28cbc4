/*
 * Builds the Survey data set from four typed tables, each a SurveyDataTable over its own row
 * class. The generic base makes one column per public property that the row class itself declares.
 * The subclasses tell DataTable how to build their rows and copies, so rows come back as the typed
 * class. The typed properties fetch each table by its name and cast it.
 */
using System;
using System.Data;
using System.Reflection;

namespace SelmeVia.Kernal.Suverys
{
    /// <summary>
    /// The tables of the survey data set, one per row class; each table's columns are the
    /// properties of its row class.
    /// </summary>
    public partial class Survey : ISurvey
    {
        public Survey()
        {
            DataSetName = "Survey";
            Tables.Add(new ApplicationSurveyDataTable());
            Tables.Add(new CompaniesDataTable());
            Tables.Add(new SalarySurveyDataTable());
            Tables.Add(new AppStatsDataTable());
        }

        /// <summary>
        /// These lookups use the names passed to each table's base constructor; renaming one on one
        /// side only makes the lookup return null.
        /// </summary>
        public ApplicationSurveyDataTable ApplicationSurvey { get { return (ApplicationSurveyDataTable)Tables["ApplicationSurvey"]; } }
        public CompaniesDataTable Companies { get { return (CompaniesDataTable)Tables["Companies"]; } }
        public SalarySurveyDataTable SalarySurvey { get { return (SalarySurveyDataTable)Tables["SalarySurvey"]; } }
        public AppStatsDataTable AppStats { get { return (AppStatsDataTable)Tables["AppStats"]; } }

        public abstract class SurveyDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected SurveyDataTable(string name)
            {
                TableName = name;
                // DeclaredOnly keeps DataRow's own properties, such as RowState and Table, out of
                // the columns; each property type must be one a DataColumn accepts.
                foreach (PropertyInfo prop in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    Columns.Add(prop.Name, prop.PropertyType);
                }
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds because the table builds its rows through NewRowFromBuilder.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            /// <summary>
            /// The row is detached until it is added to Rows.
            /// </summary>
            public TRow NewTypedRow()
            {
                return (TRow)NewRow();
            }

            /// <summary>
            /// DataTable uses this type for the row arrays it returns, such as from Select.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }
        }

        public class ApplicationSurveyDataTable : SurveyDataTable<ApplicationSurveyRow>, IApplicationSurveyDataTable
        {
            public ApplicationSurveyDataTable() : base("ApplicationSurvey") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ApplicationSurveyRow(builder); }
            /// <summary>
            /// Clone and Copy call this, so a copied table keeps its typed class.
            /// </summary>
            protected override DataTable CreateInstance() { return new ApplicationSurveyDataTable(); }
        }

        public class CompaniesDataTable : SurveyDataTable<CompaniesRow>, ICompaniesDataTable
        {
            public CompaniesDataTable() : base("Companies") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CompaniesRow(builder); }
            protected override DataTable CreateInstance() { return new CompaniesDataTable(); }
        }

        public class SalarySurveyDataTable : SurveyDataTable<SalarySurveyRow>, ISalarySurveyDataTable
        {
            public SalarySurveyDataTable() : base("SalarySurvey") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SalarySurveyRow(builder); }
            protected override DataTable CreateInstance() { return new SalarySurveyDataTable(); }
        }

        public class AppStatsDataTable : SurveyDataTable<AppStatsRow>, IAppStatsDataTable
        {
            public AppStatsDataTable() : base("AppStats") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AppStatsRow(builder); }
            protected override DataTable CreateInstance() { return new AppStatsDataTable(); }
        }
    }
}
