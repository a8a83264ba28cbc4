using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TalvaLio.Model;

namespace TalvaLio.Engine
{
    /// <summary>The state kept of a job: its phase while it runs, when it last ran and how that went.</summary>
    public class PersistentTaskState : IPersistentScheduledTaskState
    {
        public string CurrentPhase { get; set; }
        public DateTime? LastRun { get; set; }
        public bool? LastRunSucceeded { get; set; }
        /// <summary>What the last run reported (the error of a failed run).</summary>
        public string Message { get; set; }
    }

    /// <summary>A job of an adapter and its state.</summary>
    public class JobStatus
    {
        public Guid TaskId { get; set; }
        public string ProviderId { get; set; }
        public string Name { get; set; }
        public string DatasetIdentifier { get; set; }
        public PersistentTaskState JobState { get; set; } = new PersistentTaskState();
    }

    /// <summary>The states of the jobs of an adapter.</summary>
    public class AdapterStatus
    {
        public string AdapterId { get; set; }
        public IList<JobStatus> JobStatuses { get; set; } = new List<JobStatus>();
    }

    /// <summary>The tasks the scheduler has registered for the adapters, and their state.</summary>
    public interface IPersistentTaskScheduler
    {
        IEnumerable<IPersistentScheduledTask> Get(string providerId);
        IPersistentScheduledTask Get(string providerId, string name);
        IPersistentScheduledTaskState GetState(IPersistentScheduledTask task);
    }

    /// <summary>A task as registered in the store.</summary>
    public class RegisteredTask : IPersistentScheduledTask
    {
        public Guid Id { get; set; }
        public string ProviderId { get; set; }
        public string Name { get; set; }
        public AdapterJobType JobType { get; set; }
        public string DatasetIdentifier { get; set; }
        public PersistentScheduledTaskStatus Status { get; set; }
        public PlatformTaskSchedule Schedule { get; set; }

        public static RegisteredTask From(IPersistentScheduledTask task, string providerId)
        {
            return new RegisteredTask
            {
                Id = task.Id,
                ProviderId = task.ProviderId ?? providerId,
                Name = task.Name,
                JobType = task.JobType,
                DatasetIdentifier = task.DatasetIdentifier,
                Status = task.Status,
                Schedule = task.Schedule
            };
        }
    }

    /// <summary>
    /// Keeps the registered tasks in the object store (domain per provider) and their state in the
    /// storage's taskstate table; there is no operating-system scheduler.
    /// </summary>
    public class PersistentTaskScheduler : IPersistentTaskScheduler
    {
        private readonly SQLiteStorage _storage;

        public PersistentTaskScheduler(SQLiteStorage storage)
        {
            _storage = storage;
        }

        internal static string Domain(string providerId) => "TalvaLio.Engine.Tasks/" + providerId;

        public IEnumerable<IPersistentScheduledTask> Get(string providerId)
        {
            var tasks = new List<IPersistentScheduledTask>();
            foreach (string key in _storage.GetKeys(Domain(providerId)))
            {
                if (_storage.TryGetValue(Domain(providerId), key, out RegisteredTask task))
                    tasks.Add(task);
            }
            return tasks;
        }

        public IPersistentScheduledTask Get(string providerId, string name)
        {
            return Get(providerId).FirstOrDefault(t => t.Name == name);
        }

        public IPersistentScheduledTaskState GetState(IPersistentScheduledTask task)
        {
            return _storage.GetTaskStates(null, null, task.Id).FirstOrDefault()?.JobState;
        }

        /// <summary>Registers the provider's tasks, replacing those it registered before.</summary>
        public void Register(string providerId, IEnumerable<IPersistentScheduledTask> tasks)
        {
            _storage.DeleteDomain(Domain(providerId));
            foreach (IPersistentScheduledTask task in tasks)
                _storage.SetValue(Domain(providerId), task.Id.ToString(), RegisteredTask.From(task, providerId));
        }
    }

    /// <summary>
    /// Registers the scheduled tasks of the adapters with the engine's task scheduler.
    /// </summary>
    public class SchedulingEngine : IDisposable
    {
        private readonly DataExchangeCoreEngine _engine;

        public SchedulingEngine(DataExchangeCoreEngine engine)
        {
            _engine = engine;
        }

        /// <summary>Registers the tasks of one provider; a null provider (an adapter without tasks) registers none.</summary>
        public void ProcessScheduledTasksForProvider(IPersistentScheduledTaskProvider provider, string providerId)
        {
            IEnumerable<IPersistentScheduledTask> tasks = provider?.GetPersistentScheduledTasks() ?? Enumerable.Empty<IPersistentScheduledTask>();
            ((PersistentTaskScheduler)_engine.GetService<IPersistentTaskScheduler>()).Register(providerId, tasks.ToList());
        }

        public void ProcessAllScheduledTasks()
        {
            foreach (IAppAdapter adapter in _engine.GetInitializedAppAdapters())
                ProcessScheduledTasksForProvider(adapter, adapter.Id);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Marks a task as running, across processes: the mark is kept in the store with the id of the
    /// process holding it, and counts only while that process lives.
    /// </summary>
    public sealed class PersistentTaskMutex : IDisposable
    {
        private const string Domain = "TalvaLio.Engine.TaskMutex";

        private class Holder
        {
            public int ProcessId { get; set; }
            public DateTime Acquired { get; set; }
        }

        private readonly SQLiteStorage _storage;
        private readonly Guid _taskId;

        private PersistentTaskMutex(SQLiteStorage storage, Guid taskId)
        {
            _storage = storage;
            _taskId = taskId;
        }

        /// <summary>Takes the mark of a task; null when another living process holds it.</summary>
        public static PersistentTaskMutex TryAcquire(SQLiteStorage storage, Guid taskId)
        {
            if (IsLocked(storage, taskId))
                return null;
            storage.SetValue(Domain, taskId.ToString(), new Holder { ProcessId = Process.GetCurrentProcess().Id, Acquired = DateTime.UtcNow });
            return new PersistentTaskMutex(storage, taskId);
        }

        public static bool IsLocked(Guid taskId)
        {
            return IsLocked(SQLiteStorage.GetCurrent(), taskId);
        }

        public static bool IsLocked(SQLiteStorage storage, Guid taskId)
        {
            if (!storage.TryGetValue(Domain, taskId.ToString(), out Holder holder))
                return false;
            try
            {
                using (Process process = Process.GetProcessById(holder.ProcessId))
                    return !process.HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            _storage.SetValue<Holder>(Domain, _taskId.ToString(), null);
        }
    }
}
