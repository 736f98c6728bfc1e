namespace LightSwitchApplication
{
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Runtime;
    using Microsoft.LightSwitch.Runtime.DataTypes;
    using Microsoft.LightSwitch.Runtime.Shell;
    using Microsoft.LightSwitch.Security;
    using Microsoft.LightSwitch.Security.Server;

    /// <summary>
    /// Provides a top-level static class with a constant for each permission name that may be granted.
    /// </summary>
    [DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public static class Permissions
    {

        public const string SecurityAdministration = "Microsoft.LightSwitch.Security:SecurityAdministration";

        /// <summary>
        /// Gets the set of all permission names that can be granted or denied in this application.
        /// </summary>
        public static ReadOnlyCollection<string> AllPermissions { get { return ApplicationPermissions.AllPermissions; } }
    }
}
