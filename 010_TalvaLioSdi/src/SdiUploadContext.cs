using TalvaLio.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Upload query and verb results to SDI.
    /// </summary>
    internal class SdiUploadContext : DataSyncUploadContext
    {
        /// <summary>
        /// Initialize a new instance of the SdiUploadContext class.
        /// </summary>
        public SdiUploadContext(SdiConnectivityAdapter adapter, DataContext context)
        {
            Adapter = adapter;
            Context = context;
        }

        /// <summary>
        /// Gets and sets the SDI connectivity adapter object.
        /// </summary>
        public SdiConnectivityAdapter Adapter { get; private set; }

        /// <summary>
        /// Gets and sets the SDI data context object.
        /// </summary>
        public DataContext Context { get; private set; }

        /// <summary>
        /// Gets the SDI service provider instance.
        /// </summary>
        protected IServiceProvider Services { get; private set; }

        /// <summary>
        /// Gets and sets the query upload service provider.
        /// </summary>
        private UploadDataQueryResultWriter DataQueryWriter { get; set; }

        /// <summary>
        /// Gets and sets the verb upload service provider.
        /// </summary>
        private UploadVerbResultWriter VerbResultWriter { get; set; }

        /// <summary>
        /// Initializes the SDI upload context object.
        /// </summary>
        /// <param name="serviceProvider">The SDI service provider object.</param>
        protected override async Task OnInitialise(IServiceProvider serviceProvider)
        {
            Services = serviceProvider;

            // Services is set before the base initialisation, so it is already in place if the
            // base class uses it.
            await base.OnInitialise(serviceProvider);

            // Both writers are created once per upload context, so results from many
            // OnUploadResults calls build up in the same writers until OnComplete.
            DataQueryWriter = new UploadDataQueryResultWriter(this);
            await DataQueryWriter.Initialise(serviceProvider);

            VerbResultWriter = new UploadVerbResultWriter(this);
            await VerbResultWriter.Initialise(serviceProvider);
        }

        /// <summary>
        /// Uploads the results to SDI.
        /// </summary>
        /// <param name="results">The results to upload.</param>
        protected override async Task OnUploadResults(IEnumerable<IResult> results)
        {
            foreach (var result in results)
            {
                // A result that is neither a query result nor a verb result is skipped without any
                // error.
                if (result is IDataQueryResult queryResult)
                {
                    await DataQueryWriter.UploadDataQueryResult(queryResult);
                }
                else if (result is IVerbResult verbResult)
                {
                    await VerbResultWriter.UploadVerbResult(verbResult);
                }
            }
        }

        /// <summary>
        /// This relies on OnInitialise having run, because otherwise the writers are null and these
        /// calls throw.
        /// </summary>
        protected override async Task OnComplete()
        {
            // Query results are completed before verb results.
            await DataQueryWriter.Complete();
            await VerbResultWriter.Complete();
        }
    }
}
