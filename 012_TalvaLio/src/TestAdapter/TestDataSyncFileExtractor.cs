/*
 * Exposes a single file query from a local file queue created for the owning app adapter's Id. The
 * iterator is lazy, so GetFileQuery is called each time the sequence is enumerated.
 */
using TalvaLio.Model;
using TalvaLio.Engine;
using System.Collections.Generic;

namespace TalvaLio.TestAdapter
{
    internal class TestDataSyncFileExtractor : IDataSyncFileExtractor
    {
        public TestDataSyncFileExtractor(TestDataSyncAppService appService)
        {
            LocalFileQueue = new LocalFileQueue(appService.AppAdapter.Id);
        }

        public ILocalFileQueue LocalFileQueue { get; private set; }

        public IEnumerable<IFileQuery> GetFileQueries()
        {
            yield return LocalFileQueue.GetFileQuery();
        }
    }
}
