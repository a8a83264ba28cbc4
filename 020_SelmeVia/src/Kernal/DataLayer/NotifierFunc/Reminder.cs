using Newtonsoft.Json;
using SelmeVia.Kernal.NotifierFunc;
using static SelmeVia.Kernal.NotifierFunc.Reminders;
using System;
using System.Runtime.InteropServices;


namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// <para>Defines a reminder that gets assigned to a category with a custom date attached
    /// to it with a custom due dates.</para>
    /// <para>If the current time reaches the due date, the reminder gets fired and triggers
    /// the action corresponding to its category.</para>
    /// <para>A reminder expires after the reminding period expires, all set in the reminder settings.</para>
    /// </summary>
    [Serializable]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class Reminder : IReminder
    {
        /// <summary>
        /// The identifiers are plain strings, so nothing here checks their format or whether they
        /// are empty or null.
        /// </summary>
        public string ReminderID { get; set; }
        public string CompanyID { get; set; }
        public string EmployeeID { get; set; }
        public string CategoryID { get; set; }
        public string SnoozeID { get; set; }

        [JsonProperty(Required = Required.Default, ItemConverterType = typeof(RemindersExNEnumConverter))]
        public Category Category { get; set; }

        [JsonProperty(Required = Required.Default, ItemConverterType = typeof(RemindersExNEnumConverter))]
        public Snooze Snooze { get; set; }

        /// <summary>
        /// Gets or sets the subject of the reminder. It serves as it's name to users.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the datetime when the reminder should be fired.
        /// </summary>
        [JsonConverter(typeof(RemindersDateTimeConverter))]
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Gets or sets the start date indicating the beginning of this reminder.
        /// </summary>
        [JsonConverter(typeof(RemindersDateTimeConverter))]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date indicating the end of repetition of the reminder.
        /// </summary>
        [JsonConverter(typeof(RemindersDateTimeConverter))]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets the number of minutes the reminder will run for next.
        /// </summary>
        [JsonIgnore]
        public double RunsInNextMinutes
        {
            // Positive while the due date is ahead and negative once overdue. It is measured
            // against local time, so DueDate is expected in local time. Example: due 10:30, now
            // 10:00 gives 30.0; now 11:00 gives -30.0.
            get
            {
                //calculate how far apart the runtime and the current date time are and return in minutes
                return (DueDate - DateTime.Now).TotalMinutes;
            }
        }

        /// <summary>
        /// Gets the time span until the reminder will run next.
        /// </summary>
        [ComVisibleAttribute(false)]
        [JsonIgnore]
        public TimeSpan RunsInNextTimeSpan
        {
            // Same difference as RunsInNextMinutes but as a TimeSpan. It is hidden from COM, so
            // COM clients read the minutes value instead.
            get
            {
                //calculate how far apart the runtime and the current date time are
                return (DueDate - DateTime.Now);
            }
        }

        /// <summary>
        /// Gets or sets the active status of the reminder being pending, overdue or completed.
        /// </summary>
        [JsonProperty(Required = Required.Default, ItemConverterType = typeof(RemindersExNEnumConverter))]
        public Status Status { get; set; }

        /// <summary>
        /// Gets or sets the priority of this reminder with values such as Highest, High, Normal, Low or Lowest
        /// </summary>
        [JsonProperty(Required = Required.Default, ItemConverterType = typeof(RemindersExNEnumConverter))]
        public Priority Priority { get; set; }

        /// <summary>
        /// Gets or sets this reminder's repetition style with values such as Daily, Weekly, Monthly otcasionally or Yearly
        /// </summary>
        [JsonProperty(Required = Required.Default, ItemConverterType = typeof(RemindersExNEnumConverter))]
        public OccurenceType Occurrence { get; set; }

        /// <summary>
        /// Gets or sets the percentage of the task towards its completion.
        /// </summary>
        /// <remarks>Range : 0 to 100 only</remarks>
        public short Complete { get; set; }

        /// <summary>
        /// Gets or sets a text describing the reminder, which might be static, or might contain language tags.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets the date the reminder was last displayed to the user.
        /// </summary>
        public DateTime LastReminded { get; set; }

        /// <summary>
        /// Gets the active status of the reminder, that is whether it's dead and been dismissed or it's still alive.
        /// </summary>
        public bool Dismissed { get; set; }

        public string  Link { get; set; }

        /// <summary>
        /// Kept apart from the scheduling dates; nothing in this type sets it.
        /// </summary>
        public DateTime SyncDateCreated { get; set; }

        /// <summary>
        /// Shallow copy: value-type members are copied, while reference-type members are shared
        /// with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

}
