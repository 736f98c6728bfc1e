/*
 * Default page of the application; it adds nothing to DefaultPageBase.
 */
using System.ComponentModel.Composition;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Security;
using Microsoft.LightSwitch.Framework.Server;

namespace LightSwitchApplication
{
    public class _Default : DefaultPageBase
    {
    }
}
