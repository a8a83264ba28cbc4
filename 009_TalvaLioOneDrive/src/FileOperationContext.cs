using System.IO;
using System.Threading.Tasks;
using TalvaLio.Model;
using System.Collections.Generic;

namespace TalvaLio.OneDrive
{
	/// <summary>
	/// File operations for a OneDrive store.
	/// </summary>
	class FileOperationContext : Model.FileOperationContext
	{
		/// <summary>
		/// Holds the dataset this store context is being used for.
		/// </summary>
		IDataset Dataset { get; set; }

		/// <summary>
		/// Holds the base path of the download file store.
		/// </summary>
		string BasePath { get; set; }

		/// <summary>
		/// Initialises the file store operation context.
		/// </summary>
		/// <param name="dataset">The dataset this store context is being used for.</param>
		/// <param name="basePath">The base sub-folder in which the file operations should be performed.</param>
		public FileOperationContext(IDataset dataset, string basePath)
		{
			Dataset = dataset;
			BasePath = basePath;
		}

		/// <summary>
		/// Called when a file needs to be uploaded to the store.
		/// </summary>
		/// <param name="localFilePath">The local path to read the file from.</param>
		/// <param name="storeFilePath">The destination path to write the file to.</param>
		/// <returns>A boolean value indicating whether the file transfer was successful or not.</returns>
		public override Task OnUploadFile(string localFilePath, string storeFilePath)
		{
			// Only BasePath is created. Subfolders named in storeFilePath must already exist or
			// File.Copy throws. Existing files are overwritten.
			string dest = Path.Combine(Common.GetFolder(BasePath), storeFilePath);
			File.Copy(localFilePath, dest, true);
			// The completed task carries no success flag. Failures surface as exceptions from
			// File.Copy.
			return Task.FromResult(false);
		}

		/// <summary>
		/// Retrieve all nodes from the remote file system at a specified path.
		/// </summary>
		/// <param name="storeFilePath">Path on the external store.</param>
		/// <returns>The list of nodes at the specified path.</returns>
		protected override Task<IList<IFileElement>> OnGetChildren(string storeFilePath)
		{
			// Lists immediate children only, files before directories. A missing folder makes
			// GetFiles throw DirectoryNotFoundException.
			DirectoryInfo info = new DirectoryInfo(Path.Combine(Common.GetFolder(BasePath), storeFilePath));
			var result = new List<IFileElement>();
			foreach ( FileInfo file in info.GetFiles() )
			{
				result.Add(new FileElement(file));
			}
			foreach ( DirectoryInfo dir in info.GetDirectories() )
			{
				result.Add(new FileElement(dir));
			}
			return Task.FromResult((IList<IFileElement>)result);
		}

		/// <summary>
		/// Retrieve the file from the store.
		/// </summary>
		/// <param name="storeFilePath"></param>
		/// <param name="storeFileName"></param>
		/// <returns></returns>
		protected override Task<byte[]> OnGetFile(string storeFilePath, string storeFileName)
		{
			// Reads the whole file into memory. A missing file throws instead of returning null.
			byte[] data = File.ReadAllBytes(Path.Combine(Path.Combine(Common.GetFolder(BasePath), storeFilePath), storeFileName));
			return Task.FromResult((byte[])data);
		}

		protected override Task OnDisposeAsync()
		{
			return Task.FromResult(false);
		}
	}
}
