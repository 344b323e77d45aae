/*
 * Builds the help pages' controller on a configuration registered like the server's, then checks
 * the HTML it produces for the API list and for one API page.
 */
using System.Web.Http;
using System.Web.Mvc;
using DPLiteBackend;
using DPLiteBackend.Areas.HelpPage;
using DPLiteBackend.Areas.HelpPage.Controllers;
using Xunit;

namespace DPLite.Tests
{
    public class HelpPageTests
    {
        private static HelpController Help()
        {
            TestServer.Reset(); // also gives the test domain the application path that Help links start from
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            HelpPageConfig.Register(config);
            config.EnsureInitialized();
            return new HelpController(config);
        }

        [Fact]
        public void IndexListsTheServersApisWithFriendlyIdLinks()
        {
            var html = ((ContentResult)Help().Index()).Content;
            // Each link replaces " api/" with "-api-", so GET api/Actions links to
            // /Help/Api/GET-api-Actions.
            foreach (var api in new[] { "GET api/Actions", "POST api/Actions", "DELETE api/Actions", "GET api/Reports", "POST api/Reports", "DELETE api/Reports", "GET api/Logs" })
                Assert.Contains($"<a href=\"/Help/Api/{api.Replace(" api/", "-api-")}\">{api}</a>", html);
        }

        [Fact]
        public void ApiPageShowsTheRegisteredSample()
        {
            // The id is given with a lower-case method, so the page lookup is expected to accept
            // that.
            var html = ((ContentResult)Help().Api("get-api-Logs")).Content;
            Assert.Contains("<h1>GET api/Logs</h1>", html);
            Assert.Contains("<h3>application/bson</h3><pre>Binary JSON content. See http://bsonspec.org for details.</pre>", html);
        }
    }
}
