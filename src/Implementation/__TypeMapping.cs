namespace LightSwitchApplication.Implementation
{
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using Microsoft.LightSwitch.Internal;

    [Export(typeof(ITypeMappingProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class __TypeMapping : ITypeMappingProvider
    {
        // Note: explicit interface implementation is used so that the methods are not exposed directly on the concrete type.;

        Type ITypeMappingProvider.GetImplementationType(Type definitionType)
        {
            if (typeof(LightSwitchApplication.ScheduleEvent) == definitionType)
            {
                return typeof(LightSwitchApplication.Implementation.ScheduleEvent);
            }

            return null;
        }
    }
}
