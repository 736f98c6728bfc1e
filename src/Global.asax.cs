/*
 * Configures ASP.NET start-up for this application: when the application starts it registers an
 * action-based Web API route and sets an app-domain flag. The other handlers are empty, so each
 * request and session follows the platform defaults.
 */
using System;
using System.Security.Principal;
using System.Web;
using System.Web.Http;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Framework;
using Microsoft.LightSwitch.Security;
using Microsoft.LightSwitch.Security.Server;
using Microsoft.LightSwitch.Server;

namespace LightSwitchApplication
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // The template includes {action}, so the action name is part of the URL path.
            // ScheduleController's methods are therefore reached as api/Schedule/GetData and
            // api/Schedule/Crud, and the trailing id may be left out.
            GlobalConfiguration.Configuration.Routes.MapHttpRoute(
            name: "DefaultApi",
            routeTemplate: "api/{controller}/{action}/{id}",
            defaults: new { id = RouteParameter.Optional });

            // SQL Server Compact reads this app-domain flag to allow it to run inside a web-hosted
            // process. The flag must be set before any such database is opened, which is why it is
            // set at start-up.
            AppDomain.CurrentDomain.SetData("SQLServerCompactEditionUnderWebHosting", true);
        }

        protected void Session_Start(object sender, EventArgs e)
        {
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        protected void Application_Error(object sender, EventArgs e)
        {
        }

        protected void Session_End(object sender, EventArgs e)
        {
        }

        protected void Application_End(object sender, EventArgs e)
        {
        }
    }
}
