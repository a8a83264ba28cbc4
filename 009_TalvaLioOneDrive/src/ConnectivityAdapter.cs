using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TalvaLio.Model;

namespace TalvaLio.OneDrive
{
	/// <summary>
	/// Interface to an arbitrary source or destination of data; such as a customer order entry system
	/// or an electronic data file.
	/// </summary>
	[ConnectivityAdapter]
	public class ConnectivityAdapter : TalvaLio.ConnectivityAdapter
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ConnectivityAdapter()
		{
		}

		/// <summary>
		/// Override this method to create an instance of a class which implements in operation to perform the extraction from the external application to CData.
		/// </summary>
		protected override Task<IDataSyncUploadContext> OnCreateUpload(DataContext context)
		{
			// A new context is created for every upload. It holds only the DataContext, and its
			// numbering state lives in the object store.
			return Task.FromResult((IDataSyncUploadContext)new UploadContext(context));
		}

		/// <summary>
		/// Override this method to create an instance of a class which implements in operation to perform the push from CData to the external application.
		/// </summary>
		protected override Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context)
		{
			return Task.FromResult((IDataSyncDownloadContext)new DownloadContext(context));
		}

		/// <summary>
		/// Perform any clean up necessary after calling Reset.
		/// </summary>
		/// <param name="context">The context relating to the reset being performed.</param>
		/// <param name="resetType">Indicates the type of reset being performed.</param>
		protected override async Task OnReset(DataContext context, ResetType resetType)
		{
			await base.OnReset(context, resetType);

			// Clearing the stored state restarts file numbering at 1 after a reset.
			Common.UploadState.Reset(context.ServiceProvider.GetService<IObjectStore>(), context);

			// GetFolder creates the folder if missing, so the enumeration below does not throw on
			// a first reset.
			string folder = Common.GetFolder(context);
			// Only top-level *.json files in this query's folder are removed. Subfolders and other
			// files are left in place.
			foreach ( string file in Directory.EnumerateFiles(folder, "*.json") )
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// Called to get the default id of the adapter if not specified in the attribute.
		/// </summary>
		protected override string OnGetId()
		{
			// Returned when the attribute gives no id. The adapter is known by this value, so
			// changing it gives it a different identity.
			return "TalvaLio.OneDrive";
		}

		/// <summary>
		/// Retrieve the name of the adapter.
		/// </summary>
		protected override string OnGetName()
		{
			return Properties.Resources.AdapterName;
		}

		/// <summary>
		/// Retrieve the description of the adapter.
		/// </summary>
		protected override string OnGetDescription()
		{
			return Properties.Resources.AdapterDescription;
		}

		/// <summary>
		/// Override this method to perform any initialisation prior to connectivity.
		/// </summary>
		protected override void OnInitialise()
		{
		}

		/// <summary>
		/// Override this method to perform any tidy-up after connectivity is complete.
		/// </summary>
		protected override void OnUninitialise()
		{
		}

		/// <summary>
		/// Override this method to create an instance of a class which implements the file operations.
		/// </summary>
		/// <param name="dataset">The dataset which this context is being used for.</param>
		/// <param name="basePath">The base sub-folder within the store in which the file operations should be performed.</param>
		protected override Task<IFileOperationContext> OnCreateFileOperation(IDataset dataset, string basePath)
		{
			// basePath is resolved directly under the base folder, not under the dataset and query
			// folder used by uploads.
			return Task.FromResult((IFileOperationContext)new FileOperationContext(dataset, basePath));
		}

		/// <summary>
		/// Override this method to create an instance of a class which implements in direct management operations.
		/// </summary>
		protected override Task<IConnectivityManagementContext> OnCreateConnectivityManagement(DataContext context)
		{
			return Task.FromResult((IConnectivityManagementContext)null); // Not implemented
		}
	}
}
