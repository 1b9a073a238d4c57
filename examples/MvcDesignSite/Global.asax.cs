using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcDesignSite
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // WebResource.axd serves the designer's scripts and files, outside the MVC routes.
            RouteTable.Routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}", new { controller = "Designer", action = "Index" });
        }
    }
}
