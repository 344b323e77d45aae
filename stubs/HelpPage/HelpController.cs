// Stand-in for the Help controller of the ASP.NET Web API Help Page package (not served here):
// plain HTML pages listing the server's APIs from the Web API ApiExplorer. Compiled into the
// server project.
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;

namespace DPLiteBackend.Areas.HelpPage.Controllers
{
    public class HelpController : Controller
    {
        public HelpController()
            : this(GlobalConfiguration.Configuration)
        {
        }

        public HelpController(HttpConfiguration config)
        {
            Configuration = config;
        }

        public HttpConfiguration Configuration { get; }

        /// <summary>
        /// Every API of the server, grouped by controller
        /// </summary>
        public ActionResult Index()
        {
            var html = new StringBuilder("<html><body><h1>API Help</h1>");
            foreach (var group in Configuration.Services.GetApiExplorer().ApiDescriptions.GroupBy(api => api.ActionDescriptor.ControllerDescriptor.ControllerName))
            {
                html.Append($"<h2>{Encode(group.Key)}</h2><ul>");
                foreach (var api in group)
                    html.Append($"<li><a href=\"{VirtualPathUtility.ToAbsolute("~/Help/Api/" + api.GetFriendlyId())}\">{Encode(api.HttpMethod.Method)} {Encode(api.RelativePath)}</a></li>");
                html.Append("</ul>");
            }
            return Content(html.Append("</body></html>").ToString(), "text/html");
        }

        /// <summary>
        /// One API: its method, path, parameters and registered samples
        /// </summary>
        public ActionResult Api(string apiId)
        {
            var api = Configuration.Services.GetApiExplorer().ApiDescriptions
                .FirstOrDefault(a => string.Equals(a.GetFriendlyId(), apiId, StringComparison.OrdinalIgnoreCase));
            if (api == null)
                return HttpNotFound();
            var html = new StringBuilder($"<html><body><h1>{Encode(api.HttpMethod.Method)} {Encode(api.RelativePath)}</h1><h2>Parameters</h2><ul>");
            foreach (var parameter in api.ParameterDescriptions)
                html.Append($"<li>{Encode(parameter.Name)} ({parameter.Source})</li>");
            html.Append("</ul><h2>Samples</h2>");
            foreach (var sample in Configuration.GetSamples())
                html.Append($"<h3>{Encode(sample.Key)}</h3><pre>{Encode(sample.Value.ToString())}</pre>");
            return Content(html.Append("</body></html>").ToString(), "text/html");
        }

        private static string Encode(string text) => HttpUtility.HtmlEncode(text);
    }
}
