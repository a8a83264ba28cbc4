/*
 * Describes one configured data source as read from JSON. It records where the source's file
 * lives, which embedded schema and seed data describe it, and whether data exchange and cloud
 * backup are on. It also holds refresh and backup scheduling and the notification recipients.
 * Sanitize rewrites the identifying text fields through StringHelper before use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Sage.Core.Common.Validation;

namespace TalvaLio.TestAdapter
{
    using TalvaLio.Model;

    public class DataSource
	{
		#region Constructors

		public DataSource()
		{
			// Refresh defaults to once a day; a dataRefreshInterval value in the JSON replaces
			// this default after construction.
			DataRefreshInterval = TimeSpan.FromDays(1);
		}

		#endregion
		#region Public Properties
		[JsonProperty("identifier")]
		public string Identifier { get; set; }
		[JsonProperty("globalIdentifier")]
		public string GlobalIdentifier { get; set; }
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("path")]
		public string Path { get; set; }
		/// <summary>
		/// SchemaName and SeedDataName are appended to fixed resource prefixes by AdapterCommon to
		/// find the embedded JSON documents.
		/// </summary>
		[JsonProperty("schemaName")]
		public string SchemaName { get; set; }
		[JsonProperty("seedDataName")]
		public string SeedDataName { get; set; }
		/// <summary>
		/// TestFileAppService turns a data source into a dataset only when this flag is set and
		/// Name is non-empty.
		/// </summary>
		[JsonProperty("useDataExchange")]
		public bool useDataExchange { get; set; }
		[JsonProperty("dataExchangeConnectivityAdapter")]
		public string DataSyncConnectivityAdapter { get; set; }
		[JsonProperty("useCloudBackup")]
		public bool useCloudBackup { get; set; }
		[JsonProperty("cloudBackupConnectivityAdapter")]
		public string CloudBackupConnectivityAdapter { get; set; }
		[JsonProperty("dataRefreshInterval")]
		public TimeSpan DataRefreshInterval { get; set; }
		[JsonProperty("dataRefreshStart")]
		public Nullable<DateTime> DataRefreshStart { get; set; }
		[JsonProperty("ScheduledBackups")]
		public PlatformTaskSchedule[] ScheduledBackups { get; set; }
		[JsonProperty("toNotificationAddress")]
		public List<string> ToNotificationAddresses { get; set; }
		[JsonProperty("ccNotificationAddress")]
		public List<string> CcNotificationAddresses { get; set; }
		[JsonProperty("isRoleEnabled")]
		public bool IsRoleEnabled { get; set; }
		[JsonProperty("backupLocation")]
		public string BackupLocation { get; set; }
        [JsonProperty("shouldDeleteBackupFiles")]
        public bool ShouldDeleteBackupFiles { get; set; }
        [JsonProperty("includeDashboardWorkbooks")]
        public bool IncludeDashboardWorkbooks { get; set; }
        #endregion
		#region Public API
		/// <summary>
		/// Only these four fields are rewritten: Name goes through the extended variant and Path
		/// through the file-path variant, while the other strings stay as read.
		/// </summary>
		public void Sanitize()
		{
			Identifier = StringHelper.ToSafeText(Identifier);
			GlobalIdentifier = StringHelper.ToSafeText(GlobalIdentifier);
			Name = StringHelper.ToExtendedSafeText(Name);
			Path = StringHelper.ToSafeFilePath(Path);
		}
		#endregion
	}
}
