/*
 * Sets up Web API routing so that a POST to api/sales reaches SalesController.Post.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Owin;

namespace Pos_Device_Service
{
    public class Startup
    {
        public void Configuration(IAppBuilder appBuilder)
        {
            HttpConfiguration configuration = new HttpConfiguration();
            // Because id is optional, api/sales matches with no id.
            configuration.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new{ id = RouteParameter.Optional});
            appBuilder.UseWebApi(configuration);
        }


    }
}
