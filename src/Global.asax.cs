/*
 * Startup registers the Web API route and makes JSON the API's only output format; the other
 * application and session events are empty.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Routing;
using System.Web.Security;
using BLL;
using BOL;
using Newtonsoft.Json;

namespace MeldeVel
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // A path such as api/posting reaches PostingController; id is optional, so api/posting
            // and api/posting/5 both match.
            RouteTable.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
            // With Serialize, Json.NET writes nested objects again instead of raising its
            // self-referencing loop error.
            GlobalConfiguration.Configuration.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Serialize;
            // With the XML formatter removed, API clients get JSON even when they ask for XML.
            GlobalConfiguration.Configuration.Formatters.Remove(GlobalConfiguration.Configuration.Formatters.XmlFormatter);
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
