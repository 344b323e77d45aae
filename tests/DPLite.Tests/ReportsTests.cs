/*
 * Exercises the reports API through TestServer, which sends each request into the server's Web API
 * routes as the given user. Every test starts from an empty database and SharePoint folder. It
 * creates reports with Create and reads them back with Reports. It then checks who sees which
 * report, how recipients and updates are stored, and what a delete removes from the database and
 * from the folders made by Site.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DPLite.Tests
{
    public class ReportsTests
    {
        private const string Ann = "ann@contoso.com", Bob = "bob@contoso.com", Url = "api/reports";

        /// <summary>
        /// xUnit makes a new instance for each test, so this reset runs before each one.
        /// </summary>
        public ReportsTests() => TestServer.Reset();

        private static int Create(string user, string body) => int.Parse(TestServer.Post(user, Url, body));

        /// <summary>
        /// The response body is a JSON string that holds the array's text, so it is parsed twice:
        /// first into a string token, then into the JArray.
        /// </summary>
        private static JArray Reports(string user, string query = "") => JArray.Parse((string)JToken.Parse(TestServer.Get(user, Url + query)));

        [Fact]
        public void GetListsTheCallersAndSharedReportsButNoActions()
        {
            // generatefor shares this report with Bob, which is why Bob's list later holds exactly
            // this ID. The action post and the other user's report must stay out of Ann's list.
            var first = Create(Ann, "{\"action\":\"ExportToPDF\",\"params\":\"{}\",\"generatefor\":\"bob@contoso.com\"}");
            var second = Create(Ann, "{\"action\":\"ExportToExcel\",\"params\":\"{}\"}");
            TestServer.Post(Ann, "api/actions", "{\"action\":\"Move\",\"params\":\"{}\"}");
            Create("joann@contoso.com", "{\"action\":\"ExportToPDF\",\"params\":\"{}\"}");
            Assert.Equal(new[] { first, second }, Reports(Ann).Select(r => (int)r["ID"]));
            Assert.Equal(new[] { second }, Reports(Ann, "?id=" + second).Select(r => (int)r["ID"]));
            Assert.Equal(new[] { first }, Reports(Bob).Select(r => (int)r["ID"]));
            Assert.Equal(HttpStatusCode.Unauthorized, TestServer.Send(null, HttpMethod.Get, Url).Item1);
        }

        [Fact]
        public void PostCreatesForRecipientsAndUpdates()
        {
            // The expected Originator keeps the creator first and Bob only once despite the
            // duplicate. The guest address is gone, the differently cased Ann is merged with the
            // creator, and every entry ends in a semicolon.
            var id = Create(Ann, "{\"action\":\"ExportToPDF\",\"params\":\"{}\",\"generatefor\":\"bob@contoso.com;guest#EXT#@x.com;Ann@contoso.com;bob@contoso.com\"}");
            Assert.Equal("ann@contoso.com;bob@contoso.com;", (string)Reports(Ann)[0]["Originator"]);

            // A body with an existing ID updates that report. The new recipient replaces Bob while
            // the creator stays, and Params must come back with the sent keys plus an added
            // Updated key.
            TestServer.Post(Ann, Url, $"{{\"ID\":{id},\"schedule\":\"0 1 * * *\",\"generateonce\":false,\"generatefor\":\"carl@contoso.com\","
                + "\"params\":\"{\\\"NotifyWhenReady\\\":true,\\\"FolderUrl\\\":\\\"Reports/x\\\",\\\"WebUrl\\\":\\\"https://contoso.sharepoint.com/sites/hr\\\"}\"}");
            var report = Reports(Ann)[0];
            var parameters = JObject.Parse((string)report["Params"]);
            Assert.Equal("0 1 * * *", (string)report["Schedule"]);
            Assert.False((bool)report["GenerateOnce"]);
            Assert.Equal("ann@contoso.com;carl@contoso.com;", (string)report["Originator"]);
            Assert.True((bool)parameters["NotifyWhenReady"]);
            Assert.Equal("Reports/x", (string)parameters["FolderUrl"]);
            Assert.Equal("https://contoso.sharepoint.com/sites/hr", (string)parameters["WebUrl"]);
            Assert.NotNull(parameters["Updated"]);
            // Bob's attempt to update Ann's report returns 400.
            Assert.Equal(HttpStatusCode.BadRequest, TestServer.Send(Bob, HttpMethod.Post, Url, $"{{\"ID\":{id},\"schedule\":\"x\"}}").Item1);
        }

        [Fact]
        public void DeleteRemovesReportsAndCleansUpSharePoint()
        {
            var unsupported = Create(Ann, "{\"action\":\"6\",\"params\":\"{}\"}");
            var archive = TestServer.Site("sites/hr/Archive", "a1.zip", "a2.zip");
            var emptied = TestServer.Site("sites/hr/Reports/r1");
            var kept = TestServer.Site("sites/hr/Reports/r2", "other.html");
            var archived = Create(Ann, "{\"action\":\"ArchiveAllData\",\"params\":\"{\\\"WebUrl\\\":\\\"https://contoso.sharepoint.com/sites/hr\\\",\\\"ArchiveFolder\\\":\\\"/sites/hr/Archive\\\",\\\"ArchiveId\\\":\\\"a1.zip\\\"}\"}");
            // RMFilter comes here as JSON text inside the params string, and on the next line as a
            // nested object; both forms must lead the delete to the folder they name.
            var html = Create(Ann, "{\"action\":\"ExportToHTML\",\"params\":\"{\\\"RMFilter\\\":\\\"{\\\\\\\"folderUrl\\\\\\\":\\\\\\\"Reports/r1\\\\\\\",\\\\\\\"webUrl\\\\\\\":\\\\\\\"https://contoso.sharepoint.com/sites/hr\\\\\\\"}\\\"}\"}");
            var htmlKept = Create(Ann, "{\"action\":\"ExportToHTML\",\"params\":\"{\\\"RMFilter\\\":{\\\"folderUrl\\\":\\\"Reports/r2\\\",\\\"webUrl\\\":\\\"https://contoso.sharepoint.com/sites/hr\\\"}}\"}");
            var pdf = Create(Ann, "{\"action\":\"ExportToPDF\",\"params\":\"{}\"}");
            var bobs = Create(Bob, "{\"action\":\"ExportToPDF\",\"params\":\"{}\"}");

            // The body lists IDs separated by commas. Bob's listed report survives, the call still
            // returns 200, and the unlisted PDF report is untouched.
            Assert.Equal(HttpStatusCode.OK, TestServer.Send(Ann, HttpMethod.Delete, Url, $"{unsupported},{archived},{html},{htmlKept},{bobs}").Item1);
            Assert.Equal(new[] { pdf }, Reports(Ann).Select(r => (int)r["ID"]));
            Assert.Single(Reports(Bob));
            // Only the file named by ArchiveId goes, the empty r1 folder is removed entirely, and
            // r2 keeps its unrelated file.
            Assert.Equal(new[] { "a2.zip" }, Directory.GetFiles(archive).Select(Path.GetFileName));
            Assert.False(Directory.Exists(emptied));
            Assert.True(File.Exists(Path.Combine(kept, "other.html")));
        }
    }
}
