/*
 * Builds the on-disk locations for the adapter's JSON files and numbers multi-file uploads.
 * Folders sit under the base folder from GetBaseFolder, either as base, dataset identifier, query
 * name, or as base plus a caller-supplied sub-path, and are created on first use. GetFile keeps a
 * per-query counter in the context's IObjectStore. It reads the counter through UploadState,
 * increments it and saves it back, so each call yields the next numbered name. Clearing that state
 * with Reset starts the numbering again.
 */
using System.IO;
using TalvaLio.Model;

namespace TalvaLio.OneDrive
{
	/// <summary>
	/// Useful methods used by both Download and Upload.
	/// </summary>
	class Common
	{
		/// <summary>
		/// Held without the leading dot; every caller inserts the dot when formatting names.
		/// </summary>
		public const string FileExt = "json";

		/// <summary>
		/// Directory.CreateDirectory creates any missing intermediate folders, so the dataset and
		/// query levels appear together.
		/// </summary>
		public static string GetFolder(DataContext context)
		{
			string name = Path.Combine(Path.Combine(GetBaseFolder(), context.Dataset.Identifier), context.Query.Name);
			if ( !Directory.Exists(name) )
			{
				Directory.CreateDirectory(name);
			}
			return name;
		}

		public static string GetFolder(string basePath)
		{
			string name = Path.Combine(GetBaseFolder(), basePath);
			if ( !Directory.Exists(name) )
			{
				Directory.CreateDirectory(name);
			}
			return name;
		}

		/// <summary>
		/// When singleFile is true the name is fixed, for example "Orders.json", and the counter is
		/// untouched. Otherwise the first call gives "Orders.1.json", the next "Orders.2.json".
		/// </summary>
		public static string GetFile(DataContext context, bool singleFile)
		{
			if ( singleFile )
			{
				return string.Format("{0}.{1}", context.Query.Name, FileExt);
			}
			IObjectStore store = context.ServiceProvider.GetService<IObjectStore>();
			UploadState state;
			if ( !UploadState.TryGetValue(store, context, out state) )
			{
				state = new UploadState();
			}
			state.Count++;
			// The incremented state must be stored back, or the next call would reuse the same
			// number.
			state.SetValue(store, context);
			return string.Format("{0}.{1}.{2}", context.Query.Name, state.Count, FileExt);
		}

		/// <summary>
		/// When the environment variable is unset, a fixed default folder is used.
		/// </summary>
		public static string GetBaseFolder()
		{
			// The TALVALIO_ONEDRIVE_FOLDER setting points the adapter at a folder on this machine.
			return System.Environment.GetEnvironmentVariable("TALVALIO_ONEDRIVE_FOLDER") ?? "C:\\Users\\alex.example\\OneDrive - Sage UK Ltd\\SydeMex";
		}

		/// <summary>
		/// Class used to hold the state of the upload between calls.
		/// </summary>
		public class UploadState
		{
			public static bool TryGetValue(IObjectStore objectStore, DataContext context, out UploadState value)
			{
				return objectStore.TryGetValue<UploadState>(context.Dataset.Identifier, GetKey(context), out value);
			}

			/// <summary>
			/// Stores null under the query's key, clearing the saved count.
			/// </summary>
			public static void Reset(IObjectStore objectStore, DataContext context)
			{
				objectStore.SetValue<UploadState>(context.Dataset.Identifier, GetKey(context), null);
			}

			public void SetValue(IObjectStore objectStore, DataContext context)
			{
				objectStore.SetValue<UploadState>(context.Dataset.Identifier, GetKey(context), this);
			}

			/// <summary>
			/// A query named "Orders" maps to "Orders#upload" within its dataset's identifier.
			/// </summary>
			private static string GetKey(DataContext context)
			{
				return context.Query.Name + "#upload";
			}

			public int Count = 0;
		}
	}
}
