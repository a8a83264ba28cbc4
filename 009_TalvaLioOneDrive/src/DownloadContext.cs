/*
 * Implements the download side as a no-op. Both DownloadVerbs overloads return an empty string,
 * and DisposeAsync completes immediately. The constructor only stores the DataContext.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalvaLio.Model;

namespace TalvaLio.OneDrive
{
	/// <summary>
	/// Download operation.
	/// </summary>
	class DownloadContext : IDataSyncDownloadContext
	{
		Task<string> IDataSyncDownloadContext.DownloadVerbs()
		{
			return Task.FromResult(string.Empty);
		}

		Task<string> IDataSyncDownloadContext.DownloadVerbs(string location)
		{
			return Task.FromResult(string.Empty);
		}
		public Task DisposeAsync()
		{
			return Task.FromResult(false);
		}

		public DownloadContext(DataContext context)
		{
			_context = context;
		}

		/// <summary>
		/// Holds the data context.
		/// </summary>
		DataContext _context;
	}
}
