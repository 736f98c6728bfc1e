using System.Diagnostics;
using Microsoft.LightSwitch.Server;
using Microsoft.LightSwitch.Security.Server;
using Microsoft.LightSwitch.Threading;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Extensions;
using RuntimeEntities = Microsoft.LightSwitch;
using RuntimeModel = Microsoft.LightSwitch.Model;
using AppLogic = LightSwitchApplication;

namespace LightSwitchApplication.Implementation
{
    using System.Diagnostics;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Server;

    /// <summary>
    /// Provides a class for writing custom server-tier logic for the scheduleLSData data service.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class scheduleLSDataDataService : Microsoft.LightSwitch.ServerGenerated.Implementation.DataService<scheduleLSData>
    {
        public scheduleLSDataDataService() : base()
        {
        }

        /// <summary>
        /// Gets the wrapped data service (that the current class is defined for).
        /// </summary>
        protected override Microsoft.LightSwitch.IDataService GetDataService(Microsoft.LightSwitch.IDataWorkspace dataWorkspace)
        {
            return ((DataWorkspace)dataWorkspace).scheduleLSData;
        }
    }
}
