namespace LightSwitchApplication.Implementation
{
    using System;
    using System.Diagnostics;
    using Microsoft.LightSwitch.ServerGenerated.Implementation;

    /// <summary>
    /// The object context of the scheduleLSData data source.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public partial class scheduleLSData : ObjectContext
    {
        public scheduleLSData(string connectionString) : base(connectionString)
        {
        }
    }

    /// <summary>
    /// The columns of the "ScheduleEvents" table.
    /// </summary>
    public partial class ScheduleEvent
    {
        public int Id { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public bool? AllDay { get; set; }

        public bool? Recurrence { get; set; }

        public string RecurrenceRule { get; set; }

        public string StartTimeZone { get; set; }

        public string EndTimeZone { get; set; }
    }
}
