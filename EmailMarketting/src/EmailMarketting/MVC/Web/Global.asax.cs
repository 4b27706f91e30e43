/*
 * Sets up the MVC application at start: it registers the error filter and the routes, then adds
 * the custom view engine. Routes are matched in order, so the empty URL goes to Home/LogOn before
 * the general pattern is tried.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using System.Web.SessionState;

namespace EmailMarketting.MVC.Web
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd resources skip routing, so they reach their own handlers.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
               "Root", // Route name
           "", // URL with parameters
                 new { controller = "Home", action = "LogOn", id = "" } // Parameter defaults
             
           );

            // Any other URL uses this pattern. A missing controller segment defaults to Index.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Index", action = "", id = UrlParameter.Optional } // Parameter defaults
              
            );

           
        }

        protected void Application_Start()
        {
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
            // Add appends, so engines already in the collection are searched before this one.
            ViewEngines.Engines.Add(new ErpViewEngine());

        }
    }
}
