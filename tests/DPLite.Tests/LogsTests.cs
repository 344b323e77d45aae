/*
 * Tests the api/logs endpoint in its two modes: by job id for the job's originator, paged, and by
 * date range for SharePoint site administrators. The constructor gives every test a fresh server
 * and one report job of Ann's. It adds five logs for that job, dated 1 to 5 January 2030 at 10:00
 * UTC, and one log for the next job id.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using DPLiteDataLayer.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DPLite.Tests
{
    public class LogsTests
    {
        private const string Ann = "ann@contoso.com", Bob = "bob@contoso.com";

        private readonly int annsJob;

        public LogsTests()
        {
            TestServer.Reset();
            annsJob = int.Parse(TestServer.Post(Ann, "api/reports", "{\"action\":\"ExportToPDF\",\"params\":\"{}\"}"));
            using (var db = new DPContext())
            {
                for (var day = 1; day <= 5; day++)
                    db.Logs.Add(new Log { JobId = annsJob, Date = new DateTime(2030, 1, day, 10, 0, 0, DateTimeKind.Utc), Message = "step " + day });
                db.Logs.Add(new Log { JobId = annsJob + 1, Date = new DateTime(2030, 1, 2, 11, 0, 0, DateTimeKind.Utc), Message = "other" });
                db.SaveChanges();
            }
        }

        private static JObject Logs(string user, string query) => JObject.Parse(TestServer.Get(user, "api/logs" + query));

        private static HttpStatusCode Status(string user, string query) => TestServer.Send(user, HttpMethod.Get, "api/logs" + query).Item1;

        [Fact]
        public void ByJobIdForItsOriginatorPagedNewestFirst()
        {
            // Page 2 of size 2 over five logs, newest first (step 5, 4 | 3, 2 | 1), gives step 3
            // and step 2.
            var page = Logs(Ann, $"?jobId={annsJob}&page=2&pageSize=2");
            Assert.Equal(5, (int)page["TotalLogs"]);
            Assert.Equal(new[] { "step 3", "step 2" }, page["Logs"].Select(l => (string)l["Message"]));
            // Page 0 is raised to 1 and a page size of 5000 is capped at 1000. Page 4 lies past
            // the last page and comes back empty.
            page = Logs(Ann, $"?jobId={annsJob}&page=0&pageSize=5000");
            Assert.Equal(1, (int)page["CurrentPage"]);
            Assert.Equal(1000, (int)page["PageSize"]);
            Assert.Equal(5, page["Logs"].Count());
            Assert.Empty(Logs(Ann, $"?jobId={annsJob}&page=4&pageSize=2")["Logs"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Status(Bob, $"?jobId={annsJob}"));
            Assert.Equal(HttpStatusCode.Unauthorized, Status(null, $"?jobId={annsJob}"));
            // Without a jobId, a start date with no end is a bad request.
            Assert.Equal(HttpStatusCode.BadRequest, Status(Ann, "?start=2030-01-01"));
        }

        [Fact]
        public void ByDateRangeOnlyForSharePointAdministrators()
        {
            const string range = "?start=2030-01-02&end=2030-01-03T10:00:00Z";
            var noAccount = TestServer.Send(Ann, HttpMethod.Get, "api/logs" + range);
            Assert.Equal(HttpStatusCode.InternalServerError, noAccount.Item1);
            Assert.Contains("No account configuration found", noAccount.Item2);

            TestServer.AddAccount();
            File.WriteAllText(Path.Combine(TestServer.Site("sites/jobs"), "_siteusers.json"),
                "[{\"LoginName\":\"i:0#.f|membership|ann@contoso.com\",\"IsSiteAdmin\":true},{\"LoginName\":\"i:0#.f|membership|bob@contoso.com\",\"IsSiteAdmin\":false}]");
            // The range keeps logs from 2 January 00:00 up to and including 3 January 10:00, so
            // step 1 and step 4 drop out. The expected order puts "other" ahead of step 3 although
            // it is older, which matches insertion order, newest first.
            Assert.Equal(new[] { "other", "step 3", "step 2" }, Logs(Ann, range)["Logs"].Select(l => (string)l["Message"]));
            Assert.Equal(HttpStatusCode.Unauthorized, Status(Bob, range));
        }
    }
}
