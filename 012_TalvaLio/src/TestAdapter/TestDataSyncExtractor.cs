/*
 * Supplies the SQLite extraction queries for test datasets and can hide dashboard queries per
 * dataset. The query list is empty until Initialise loads a fixed set, and each load clears it
 * first, so repeated calls do not duplicate entries. GetQueries(dataset) filters that shared list
 * lazily, so the result reflects the list as it stands when enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TalvaLio.Model;
using TalvaLio.SQLite;

namespace TalvaLio.TestAdapter
{
    internal class TestDataSyncExtractor : SQLiteDataExtractor<TestDataSyncAppService>, IDataSyncExtractorForDataset    // Need the Dataset version so we can check IncludeDashboardWorkbooks.
    {
        /// <summary>
        /// Shared by both query overloads and filled only by LoadQueries.
        /// </summary>
        private DataQueries _dataQueries;

        public TestDataSyncExtractor(TestDataSyncAppService appService)
            : base(appService)
        {
            _dataQueries = new DataQueries();
        }

        public void Initialise()
        {
            LoadQueries();
        }

        public IEnumerable<IDataQuery> GetQueries(IDataset dataset)
        {
            return OnGetQueries(dataset);
        }

        protected override IEnumerable<IDataQuery> OnGetQueries()
        {
            // Returns the live collection, not a copy.
            return _dataQueries;
        }

        protected IEnumerable<IDataQuery> OnGetQueries(IDataset dataset)
        {
            IEnumerable<IDataQuery> queries = OnGetQueries();

            // NOTE: Say "no" so the initial export excludes dashboard info. Include it in future Exports.
            TestDataset testDataSet = dataset as TestDataset;
            // Datasets that are not TestDataset, or that opt in, get every query; e.g. a
            // TestDataset with IncludeDashboardWorkbooks false loses any query tagged dashboard.
            if (testDataSet == null || testDataSet.IncludeDashboardWorkbooks)
            {
                return queries;
            }
            else
            {
                // Where is deferred, so IsDashboardQuery runs again each time the result is
                // enumerated.
                return queries.Where(q => !IsDashboardQuery(q));
            }
        }

        private bool IsDashboardQuery(IDataQuery query)
        {
            // These are the only adapters we have.
            JsonTestAdapterQuery jsonQuery = query as JsonTestAdapterQuery;
            // Only JsonTestAdapterQuery instances with at least one filter string can count as
            // dashboard queries; anything else is kept.
            if (jsonQuery == null || jsonQuery.FilterStrings == null || jsonQuery.FilterStrings.Length == 0)
            {
                return false;
            }
            else
            {
                // Matches only an element exactly equal to "dashboard", not a substring or a
                // different case.
                return jsonQuery.FilterStrings.Contains("dashboard");
            }
        }

        private void LoadQueries()
        {
            // Clearing first keeps a second Initialise from doubling the list.
            _dataQueries.Clear();

            // Twenty-two queries are registered, each bound to this service.
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.AccountQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.AccountGroupQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.AccountStatusQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.ActualQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.BankQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.BudgetQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.ChartOfAccountsQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.CommunicationQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.CompanyQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.ContactQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.CostQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.CustomerQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.DivisionQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.ExpenseQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.NoteQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.PayableQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.PayableAccountQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.ProjectQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.SettingQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.SupplierQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.TaxQuery(AppService));
            _dataQueries.Add(new TestDataAdapter.Sage50ZAQueries.TransactionQuery(AppService));
        }
    }
}
