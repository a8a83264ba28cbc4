/*
 * Holds the data-source list and a last-modified time read from JSON, and sanitizes every data
 * source in one call.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TalvaLio.TestAdapter
{
	public class Config
	{
		#region Constructors
		public Config()
		{
		}
		#endregion
		#region Public Properties
		[JsonProperty("dataSources")]
		public DataSource[] DataSources { get; set; }
        [JsonProperty("lastModified")]
        public Nullable<DateTime> LastModified { get; set; }
        #endregion
		#region Public API
		public void Sanitize()
		{
			// When the JSON has no dataSources entry the array stays null, so there is nothing to
			// sanitize.
			if (DataSources != null)
				foreach (var item in DataSources)
					item.Sanitize();
		}
		#endregion
	}
}
