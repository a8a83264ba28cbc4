/*
 * Shares the lifecycle of the upload result writers: Initialise stores the service provider and
 * runs OnInitialize, Complete runs OnComplete, and DisposeAsync runs OnDisposeAsync, each hook
 * doing nothing unless a subclass overrides it. Services are looked up from the stored provider on
 * every access.
 */
using System;
using System.Threading.Tasks;
using TalvaLio.Model;
using Sage.Sdi.Client;
using IServiceProvider = TalvaLio.Model.IServiceProvider;

namespace TalvaLio.Sdi
{
    /// <summary>
    /// Base class used when uploading the result of verb operations to an SDI instance.
    /// </summary>
    internal class UploadResultWriterBase : ISupportsAsyncInitialisation, IDisposableAsync
    {
        /// <summary>
        /// Each constructor sets only its own context; the other stays null.
        /// </summary>
        public UploadResultWriterBase(SdiUploadContext uploadContext)
        {
            UploadContext = uploadContext;
        }

        public UploadResultWriterBase(SdiDownloadContext downloadContext)
        {
            DownloadContext = downloadContext;
        }

        public SdiUploadContext UploadContext { get; private set; }

        public SdiDownloadContext DownloadContext { get; private set; }

        protected IServiceProvider Services { get; private set; }

        /// <summary>
        /// Returns null before Initialise, while SdiFileClient and SdiKeyManager dereference
        /// Services and throw at that point.
        /// </summary>
        protected IObjectStore ObjectStore => Services?.GetService<IObjectStore>();

        protected ISdiFileClient SdiFileClient
        {
            get
            {
                return Services.GetService<ISdiFileClient>();
            }
        }

        protected ISdiKeyManager SdiKeyManager
        {
            get
            {
                return Services.GetService<ISdiKeyManager>();
            }
        }

        /// <summary>
        /// Services is assigned before OnInitialize runs, so overrides can already use the service
        /// properties.
        /// </summary>
        public Task Initialise(IServiceProvider serviceProvider)
        {
            Services = serviceProvider;
            return OnInitialize(serviceProvider);
        }

        protected virtual Task OnInitialize(IServiceProvider serviceProvider)
        {
            return Task.FromResult(false);
        }

        public Task Complete()
        {
            return OnComplete();
        }

        protected virtual Task OnComplete()
        {
            return Task.FromResult(false);
        }

        public async Task DisposeAsync()
        {
            await OnDisposeAsync();
        }

        protected virtual Task OnDisposeAsync()
        {
            return Task.FromResult(false);
        }
    }
}
