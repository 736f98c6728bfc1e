namespace LightSwitchApplication
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Framework;
    using Microsoft.LightSwitch.Internal;

    /// <summary>
    /// An entity of the "ScheduleEvent" table; its values live in its implementation object.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public sealed class ScheduleEvent : EntityObject
    {
        private LightSwitchApplication.Implementation.ScheduleEvent Values
        {
            get { return (LightSwitchApplication.Implementation.ScheduleEvent)this.Implementation; }
        }

        public int Id
        {
            get { return this.Values.Id; }
        }

        public DateTime StartTime
        {
            get { return this.Values.StartTime; }
            set { this.Values.StartTime = value; }
        }

        public DateTime EndTime
        {
            get { return this.Values.EndTime; }
            set { this.Values.EndTime = value; }
        }

        public bool? AllDay
        {
            get { return this.Values.AllDay; }
            set { this.Values.AllDay = value; }
        }

        public bool? Recurrence
        {
            get { return this.Values.Recurrence; }
            set { this.Values.Recurrence = value; }
        }

        public string RecurrenceRule
        {
            get { return this.Values.RecurrenceRule; }
            set { this.Values.RecurrenceRule = value; }
        }

        public string StartTimeZone
        {
            get { return this.Values.StartTimeZone; }
            set { this.Values.StartTimeZone = value; }
        }

        public string EndTimeZone
        {
            get { return this.Values.EndTimeZone; }
            set { this.Values.EndTimeZone = value; }
        }
    }

    /// <summary>
    /// The scheduleLSData data service.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public sealed class scheduleLSDataService : IDataService
    {
        private IDataServiceImplementation _Implementation;

        private IDataServiceImplementation Implementation
        {
            get
            {
                if (this._Implementation == null)
                {
                    this._Implementation = RuntimeComposition.GetExport<IDataServiceFactory>().CreateDataServiceImplementation(this);
                }
                return this._Implementation;
            }
        }

        public EntitySet<ScheduleEvent> ScheduleEvents
        {
            get { return new EntitySet<ScheduleEvent>(this.Implementation, "ScheduleEvents"); }
        }

        public void SaveChanges()
        {
            this.Implementation.SaveChanges();
        }
    }

    /// <summary>
    /// The data workspace: the application's data services.
    /// </summary>
    [Export(typeof(IDataWorkspace))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public sealed class DataWorkspace : IDataWorkspace
    {
        private scheduleLSDataService _scheduleLSData;

        public scheduleLSDataService scheduleLSData
        {
            get
            {
                if (this._scheduleLSData == null)
                {
                    this._scheduleLSData = (scheduleLSDataService)RuntimeComposition.GetExport<IDataServiceFactory>().CreateDataService(typeof(scheduleLSDataService));
                }
                return this._scheduleLSData;
            }
        }
    }

    /// <summary>
    /// Gives server code its own data workspace.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public sealed class ServerApplicationContext : IDisposable
    {
        private ServerApplicationContext()
        {
            this.DataWorkspace = new DataWorkspace();
        }

        public static ServerApplicationContext CreateContext()
        {
            return new ServerApplicationContext();
        }

        public DataWorkspace DataWorkspace { get; private set; }

        /// <summary>
        /// Nothing to release: the data workspace opens a connection only for each load and save.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The permission names that the application defines.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    internal static class ApplicationPermissions
    {
        public static readonly ReadOnlyCollection<string> AllPermissions =
            new ReadOnlyCollection<string>(new string[] { Permissions.SecurityAdministration });
    }
}
