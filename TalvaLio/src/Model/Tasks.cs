/*
 * Names, schedules and identities of the jobs an adapter asks to have run on a schedule. A
 * PersistentScheduledTask keeps what it is given and derives two values: its Id, hashed from the
 * provider id and task name, and its Status, read from the schedule's Enabled flag. Job names join
 * the job type and the dataset identifier with a colon.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace TalvaLio.Model
{
    public enum AdapterJobType
    {
        DataSync,
        Backup
    }

    /// <summary>The names of the standard jobs of a dataset.</summary>
    public static class StandardJobNames
    {
        public static string GetJobName(AdapterJobType jobType, string datasetIdentifier)
        {
            // The enum is formatted by its member name, so (Backup, "ds1") gives "Backup:ds1"; a
            // null identifier leaves the text after the colon empty.
            return string.Format("{0}:{1}", jobType, datasetIdentifier);
        }

        public static string GetDataSyncJobName(string datasetIdentifier)
        {
            return GetJobName(AdapterJobType.DataSync, datasetIdentifier);
        }
    }

    public enum PersistentScheduledTaskStatus
    {
        Disabled,
        Enabled
    }

    /// <summary>When a task runs: from Start (or at once), then every Interval.</summary>
    public class PlatformTaskSchedule
    {
        [JsonProperty("start")]
        public DateTime? Start { get; set; }

        [JsonProperty("interval")]
        public TimeSpan Interval { get; set; }

        [JsonProperty("enabled")]
        public bool Enabled { get; set; } = true;

    }

    /// <summary>A job an adapter wants run on a schedule.</summary>
    public interface IPersistentScheduledTask
    {
        Guid Id { get; }
        string ProviderId { get; }
        string Name { get; }
        AdapterJobType JobType { get; }
        string DatasetIdentifier { get; }
        PersistentScheduledTaskStatus Status { get; }
        PlatformTaskSchedule Schedule { get; }
    }

    /// <summary>The state the scheduler keeps of a task.</summary>
    public interface IPersistentScheduledTaskState
    {
        string CurrentPhase { get; }
        DateTime? LastRun { get; }
        bool? LastRunSucceeded { get; }
    }

    public interface IPersistentScheduledTaskProvider
    {
        IEnumerable<IPersistentScheduledTask> GetPersistentScheduledTasks();
    }

    public class PersistentScheduledTask : IPersistentScheduledTask
    {
        public PersistentScheduledTask(string providerId, string name, AdapterJobType jobType, string datasetIdentifier, PlatformTaskSchedule schedule)
        {
            ProviderId = providerId;
            Name = name;
            JobType = jobType;
            DatasetIdentifier = datasetIdentifier;
            // With no schedule given the task gets one whose Enabled is false, so Schedule is
            // never null and Status reads Disabled.
            Schedule = schedule ?? new PlatformTaskSchedule { Enabled = false };
            // Provider "p" and task "t" hash the text "p/t"; a null part adds nothing to that
            // text, since string concatenation treats null as empty.
            Id = NameGuid(providerId + "/" + name);
        }

        /// <summary>The same for the same adapter and task name on every run, so state can be kept by it.</summary>
        public Guid Id { get; private set; }
        public string ProviderId { get; private set; }
        public string Name { get; private set; }
        public AdapterJobType JobType { get; private set; }
        public string DatasetIdentifier { get; private set; }
        public PlatformTaskSchedule Schedule { get; private set; }
        /// <summary>
        /// Computed on each read, so setting Schedule.Enabled later changes Status too.
        /// </summary>
        public PersistentScheduledTaskStatus Status => Schedule.Enabled ? PersistentScheduledTaskStatus.Enabled : PersistentScheduledTaskStatus.Disabled;

        private static Guid NameGuid(string text)
        {
            // MD5 yields 16 bytes, exactly what the Guid byte-array constructor needs, so equal
            // text always gives an equal Id.
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }
    }
}
