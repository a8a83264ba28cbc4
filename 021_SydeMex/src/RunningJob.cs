using System;
using TalvaLio.Engine;
using TalvaLio.Model;

namespace SydeMex
{
    /// <summary>
    /// A job that MainForm runs through EngineLauncher: one app adapter's job for one dataset,
    /// through one connectivity adapter. Two jobs are the same job when the job kind, the app
    /// adapter, the dataset and the connectivity adapter are the same.
    /// </summary>
    public abstract class RunningJob
    {
        protected RunningJob(MainForm owner, IAppAdapter appAdapter, IDataset dataset, IConnectivityAdapter connectivityAdapter, Guid persistentTaskId)
        {
            AppAdapter = appAdapter;
            Dataset = dataset;
            ConnectivityAdapter = connectivityAdapter;
            PersistentTaskId = persistentTaskId;
            // The launched engine works on the same database as the window.
            DatabasePath = owner?.Args?.DatabasePath;
        }

        public IAppAdapter AppAdapter { get; private set; }
        public IDataset Dataset { get; private set; }
        public IConnectivityAdapter ConnectivityAdapter { get; private set; }
        public Guid PersistentTaskId { get; private set; }
        public string DatabasePath { get; private set; }
        public abstract EngineType RunEngineType { get; }

        public override bool Equals(object obj)
        {
            var other = obj as RunningJob;
            return other != null
                && other.RunEngineType == RunEngineType
                && other.AppAdapter?.Id == AppAdapter?.Id
                && other.Dataset?.Identifier == Dataset?.Identifier
                && other.ConnectivityAdapter?.Id == ConnectivityAdapter?.Id;
        }

        public override int GetHashCode()
        {
            return (RunEngineType + "|" + AppAdapter?.Id + "|" + Dataset?.Identifier + "|" + ConnectivityAdapter?.Id).GetHashCode();
        }
    }

    /// <summary>A data sync of a dataset.</summary>
    public class RunningDataSyncJob : RunningJob
    {
        public RunningDataSyncJob(MainForm owner, IAppAdapter appAdapter, IDataSyncAppService dataSync, IDataset dataset, IConnectivityAdapter connectivityAdapter, Guid persistentTaskId)
            : base(owner, appAdapter, dataset, connectivityAdapter, persistentTaskId)
        {
        }

        public override EngineType RunEngineType => EngineType.DataExchange;
    }

    /// <summary>A backup of a dataset.</summary>
    public class RunningBackupJob : RunningJob
    {
        public RunningBackupJob(MainForm owner, IAppAdapter appAdapter, IBackupAppService backup, IDataset dataset, IConnectivityAdapter connectivityAdapter, Guid persistentTaskId)
            : base(owner, appAdapter, dataset, connectivityAdapter, persistentTaskId)
        {
        }

        public override EngineType RunEngineType => EngineType.Backup;
    }
}
