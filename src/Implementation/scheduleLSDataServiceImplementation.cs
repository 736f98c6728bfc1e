namespace LightSwitchApplication.Implementation
{
    using System;
    using System.Reflection;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Internal;
    using Microsoft.LightSwitch.Threading;
    using Microsoft.LightSwitch.Server;
    using Microsoft.LightSwitch.ServerGenerated;
    using Microsoft.LightSwitch.ServerGenerated.Implementation;

    /// <summary>
    /// The core or base implementation of the scheduleLSData service.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class scheduleLSDataServiceImplementation : DataServiceImplementation<scheduleLSData>
    {
        public scheduleLSDataServiceImplementation(IDataService dataService) : base(dataService)
        {
        }

        protected override object CreateObject(Type type)
        {
            if (type == typeof(ScheduleEvent))
            {
                return new ScheduleEvent();
            }
            return base.CreateObject(type);

        }

        /// <summary>
        /// Creates a new instance of the data workspace that wraps only this data service.
        /// <returns>The new instance of the data workspace.</returns>
        /// </summary>
        protected override scheduleLSData CreateObjectContext()
        {
            string appPath = Assembly.GetExecutingAssembly().GetName().Name;
            string entityConnectionString = this.GetEntityConnectionString(
                "scheduleLSData",
                "res://" + appPath + "/scheduleLSData.csdl|res://" + appPath + "/scheduleLSData.ssdl|res://" + appPath + "/scheduleLSData.msl",
                "System.Data.SqlClient",
                true);
            return new scheduleLSData(entityConnectionString);
        }

        protected override IEntityImplementation CreateEntityImplementation<T>()
        {
            if(typeof(T) == typeof(LightSwitchApplication.ScheduleEvent))
            {
                return new ScheduleEvent();
            }

            return null;
        }
    }
}
