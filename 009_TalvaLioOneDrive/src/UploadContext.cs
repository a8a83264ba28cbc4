/*
 * Writes uploaded query results as UTF-8 JSON files in the folder given by Common.GetFolder.
 * UploadResults passes each IDataQueryResult, in order, to UploadChanges. UploadChanges parses the
 * new and existing JSON arrays, and the query's formatting flags and capabilities decide the
 * layout. Objects either go one file per object, named by the schema key value, or merge into one
 * array file. After writing, it invokes the result's completion callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalvaLio.Model;
using System.Linq;

namespace TalvaLio.OneDrive
{
	/// <summary>
	/// Holds state relating to uploads.
	/// </summary>
	class UploadContext : IDataSyncUploadContext
	{
		public UploadContext(DataContext context)
		{
			_context = context;
		}

		private Task UploadChanges(ObjectSchema schema, string newJSonArray, string existingJSonArray, Action completed)
		{
			// Convert changes to arrays

			JArray newChanges = string.IsNullOrEmpty(newJSonArray) ? new JArray() : JsonConvert.DeserializeObject(newJSonArray) as JArray;
			JArray existingChanges = string.IsNullOrEmpty(existingJSonArray) ? new JArray() : JsonConvert.DeserializeObject(existingJSonArray) as JArray;

			// When both arrays are empty it returns at once, so no folder is created and the
			// completion callback is not called.
			if ( (newChanges.Children().Count() == 0) && (existingChanges.Children().Count() == 0) )
			{
				return Task.FromResult(false);
			}

			// The layout follows from these flags. SingleObject writes a per-key file for every
			// object. CombineFiles merges everything into a numbered file such as "Orders.3.json".
			// If neither flag is set, a query without SelectiveRead or with Multiple merges
			// everything into "Orders.json", which is overwritten on each call. Any other query
			// writes new objects to a numbered file and existing objects to per-key files.
			bool singleFile = _context.Query.Formatting.HasFlag(DataFormatting.SingleObject);
			bool combineMulti = false;
			bool combineFiles = false;
			if ( !singleFile )
			{
				combineFiles = _context.Query.Formatting.HasFlag(DataFormatting.CombineFiles);
				if ( !combineFiles )
				{
					combineMulti = !_context.Query.Capabilities.HasFlag(DataQueryCapabilities.SelectiveRead) || _context.Query.Formatting.HasFlag(DataFormatting.Multiple);
				}
			}

			if ( combineMulti || (!singleFile && combineFiles) )
			{
				JArray newArray = new JArray();
				foreach ( JObject child in newChanges.Children() )
				{
					newArray.Add(child);
				}
				foreach ( JObject child in existingChanges.Children() )
				{
					newArray.Add(child);
				}
				newChanges = newArray;
				// Setting this to null skips the per-key write of existing objects below, because
				// they are now in the merged array.
				existingChanges = null;
			}

			string folder = Common.GetFolder(_context);

			if ( newChanges.Children().Count() > 0 )
			{
				if ( singleFile )
				{
					WriteIndividual(schema, _context, folder, newChanges);
				}
				else
				{
					// Passing combineMulti as singleFile selects the fixed name when true and a
					// counter-numbered name when false.
					string name = Common.GetFile(_context, combineMulti);
					File.WriteAllBytes(Path.Combine(folder, name), FormatContents(newChanges.ToString()));
				}
			}

			if ( (existingChanges != null) && (existingChanges.Children().Count() > 0) )
			{
				WriteIndividual(schema, _context, folder, existingChanges);
			}

			// An exception from any write above propagates before this point, so the callback runs
			// only after every file was written.
			if ( completed != null )
			{
				completed();
			}

			return Task.FromResult(false);
		}

		private void WriteIndividual(ObjectSchema schema, DataContext context, string folder, JArray array)
		{
			foreach ( JObject obj in array.Children() )
			{
				// Each object must carry the schema key property. A key value of 42 produces
				// "42.json".
				JValue value = (JValue)obj[schema.Key.Name];
				string name = string.Format("{0}.{1}", value.Value.ToString(), Common.FileExt);
				File.WriteAllBytes(GetPathInFolder(folder, name), FormatContents(obj.ToString()));
			}
		}

		/// <summary>
		/// Resolves the name against the folder and throws if the result falls outside it, for
		/// example a key value such as "..\x".
		/// </summary>
		private static string GetPathInFolder(string folder, string name)
		{
			string root = Path.GetFullPath(folder);
			// The trailing separator stops a sibling such as "C:\data2" from matching the prefix
			// "C:\data".
			if ( !root.EndsWith(Path.DirectorySeparatorChar.ToString()) )
			{
				root += Path.DirectorySeparatorChar;
			}
			string path = Path.GetFullPath(Path.Combine(root, name));
			if ( !path.StartsWith(root, StringComparison.OrdinalIgnoreCase) )
			{
				throw new InvalidOperationException(string.Format("The file name '{0}' does not lie within the folder '{1}'.", name, folder));
			}
			return path;
		}

		private byte[] FormatContents(string text)
		{
			return Encoding.UTF8.GetBytes(text);
		}

		/// <summary>
		/// Implementation that is raised when query results are received from CData.
		/// </summary>
		/// <param name="results">The collection of results relating to the page being uploaded.</param>
		/// <returns>A task relating to the processing of the method.</returns>
		public async Task UploadResults(IEnumerable<IResult> results)
		{
			foreach ( IResult result in results )
			{
				// Results that are not IDataQueryResult are skipped.
				if ( typeof(IDataQueryResult).IsAssignableFrom(result.GetType()) )
				{
					IDataQueryResult queryResult = result as IDataQueryResult;
					// Each result is awaited before the next, so file numbering follows the order
					// of results.
					await UploadChanges(queryResult.Schema, queryResult.NewJsonArray, queryResult.ExistingJsonArray, queryResult.OnUploadComplete);					
				}
			}
		}

		/// <summary>
		/// Indicate that the upload is complete.
		/// </summary>
		/// <returns>A task relating to the complete method.</returns>
		Task IDataSyncUploadContext.Complete()
		{
			return Task.FromResult(false);
		}

		public Task DisposeAsync()
		{
			return Task.FromResult(false);
		}

		DataContext _context;
	}
}
