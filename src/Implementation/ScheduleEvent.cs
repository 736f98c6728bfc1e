namespace LightSwitchApplication.Implementation
{
    using System.Diagnostics;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Server;

    /// <summary>
    /// Provides a partial class for writing custom server-tier logic for entities of the "ScheduleEvent" table.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public partial class ScheduleEvent : Microsoft.LightSwitch.ServerGenerated.Implementation.TableEntity<LightSwitchApplication.ScheduleEvent>
    {
        public ScheduleEvent() : base()
        {
        }
    }
}
