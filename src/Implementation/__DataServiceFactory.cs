namespace LightSwitchApplication.Implementation
{
    using System.Diagnostics;
    using System;
    using System.ComponentModel.Composition;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Internal;
    using Microsoft.LightSwitch.ServerGenerated;
    using Microsoft.LightSwitch.ServerGenerated.Implementation;
    using Microsoft.LightSwitch.Server;

    [Export(typeof(IDataServiceFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class __DataServiceFactory : DataServiceFactory
    {
        protected override IDataService CreateDataService(Type dataServiceType)
        {
            if (dataServiceType == typeof(scheduleLSDataService))
            {
                return new scheduleLSDataService();
            }

            return base.CreateDataService(dataServiceType);
        }

        protected override IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService)
        {
            if (typeof(TDataService) == typeof(scheduleLSDataService))
            {
                return new scheduleLSDataServiceImplementation((IDataService) dataService);
            }

            return base.CreateDataServiceImplementation<TDataService>(dataService);
        }
    }
}
