// Stand-in for Owin, Microsoft.Owin.Hosting and the Web API OWIN self-host: serves Web API with HttpListener.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using Owin;

namespace Owin
{
    public interface IAppBuilder
    {
        IAppBuilder Use(object middleware, params object[] args);
    }

    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            return builder.Use(new HttpServer(configuration));
        }
    }
}

namespace Microsoft.Owin.Hosting
{
    public class WebApp : IAppBuilder
    {
        private HttpMessageInvoker invoker;
        private HttpListener listener = new HttpListener();

        public IAppBuilder Use(object middleware, params object[] args)
        {
            // Each call replaces the stored handler and ignores args, so only the last middleware
            // registered answers requests, unlike OWIN, which chains every middleware passed to
            // Use into one pipeline.
            invoker = new HttpMessageInvoker((HttpMessageHandler)middleware);
            return this;
        }

        public static IDisposable Start<TStartup>(string url)
        {
            WebApp app = new WebApp();
            typeof(TStartup).GetMethod("Configuration").Invoke(Activator.CreateInstance(typeof(TStartup)), new object[] { app });
            app.listener.Prefixes.Add(url);
            app.listener.Start();
            new Thread(app.Serve) { IsBackground = true }.Start();
            return app.listener;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                    request.Content = new StreamContent(context.Request.InputStream);
                    if (context.Request.ContentType != null)
                    {
                        request.Content.Headers.Add("Content-Type", context.Request.ContentType);
                    }
                    HttpResponseMessage response = invoker.SendAsync(request, CancellationToken.None).Result;
                    context.Response.StatusCode = (int)response.StatusCode;
                    if (response.Content != null)
                    {
                        context.Response.ContentType = response.Content.Headers.ContentType?.ToString();
                        response.Content.CopyToAsync(context.Response.OutputStream).Wait();
                    }
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
