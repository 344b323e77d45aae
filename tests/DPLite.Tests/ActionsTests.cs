/*
 * Exercises the api/actions endpoint through TestServer, sending requests as a named user and
 * checking the returned JSON, the rows in DPContext and the files written under a site folder.
 * xUnit builds a new ActionsTests for every test, so each test starts from TestServer.Reset.
 * Several tests also write or change rows directly through DPContext before calling the API. The
 * tests pin down owner filtering, the rules for updates and rollbacks, deletion with queuing and
 * aborting, and which logs are kept for an account's level.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using DPLiteBackend.Common;
using DPLiteDataLayer.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DPLite.Tests
{
    public class ActionsTests
    {
        private const string Ann = "Ann@contoso.com", Bob = "bob@contoso.com", Url = "api/actions";

        public ActionsTests() => TestServer.Reset();

        private static int Create(string user, string body) => int.Parse(TestServer.Post(user, Url, body));

        /// <summary>
        /// The endpoint's body is a JSON string whose text is itself a JSON array. It is therefore
        /// parsed twice: first to a string token, then as the array.
        /// </summary>
        private static JArray Actions(string user, string query = "") => JArray.Parse((string)JToken.Parse(TestServer.Get(user, Url + query)));

        private static int[] Ids(JArray jobs) => jobs.Select(j => (int)j["ID"]).ToArray();

        [Fact]
        public void GetListsTheCallersActionsByIdAndDate()
        {
            var first = Create(Ann, "{\"action\":\"Move\",\"params\":\"{\\\"ExecutionTime\\\":\\\"2030-01-05T00:00:00Z\\\"}\"}");
            var second = Create(Ann, "{\"action\":\"Copy\",\"params\":\"{}\"}");
            Create(Bob, "{\"action\":\"Copy\",\"params\":\"{}\"}");
            using (var db = new DPContext())
            {
                // These two rows must stay out of Ann's list. The first has her originator but no
                // ActionType. The second has ActionType Action, but its originator only contains
                // Ann's address after "jo".
                db.Jobs.Add(new Job { Originator = "ann@contoso.com;", Date = System.DateTime.UtcNow, Params = "{}" });
                db.Jobs.Add(new Job { Originator = "joann@contoso.com;", ActionType = "Action", Date = System.DateTime.UtcNow, Params = "{}" });
                db.SaveChanges();
            }
            Assert.Equal(new[] { first, second }, Ids(Actions(Ann)));
            Assert.Equal(new[] { second }, Ids(Actions(Ann, "?ID=" + second)));
            // Only first falls in this window, because its ExecutionTime parameter is 2030-01-05;
            // second carries no ExecutionTime and is left out.
            Assert.Equal(new[] { first }, Ids(Actions(Ann, "?datefrom=2030-01-01&dateto=2030-01-10")));
            Assert.Empty(Actions(Ann, "?dateto=2000-01-01"));
            Assert.Equal(HttpStatusCode.Unauthorized, TestServer.Send(null, HttpMethod.Get, Url).Item1);
        }

        [Fact]
        public void PostCreatesUpdatesAndRollsBack()
        {
            var id = Create(Ann, "{\"action\":\"Move\",\"params\":\"{\\\"Keep\\\":1}\",\"schedule\":\"0 5 * * *\",\"generateonce\":false}");
            var created = Actions(Ann)[0];
            Assert.Equal("Action", (string)created["ActionType"]);
            // The originator is stored lower-cased and followed by two semicolons, although Ann's
            // name was sent with a capital A.
            Assert.Equal("ann@contoso.com;;", (string)created["Originator"]);
            Assert.False((bool)created["GenerateOnce"]);

            // The update sends Keep 2 and NotifyWhenReady true. The checks below show that
            // NotifyWhenReady is taken over while Keep keeps its first value of 1, and that Params
            // gains an Updated time in UTC with .000 milliseconds.
            TestServer.Post(Ann, Url, $"{{\"ID\":{id},\"schedule\":\"0 6 * * *\",\"generateonce\":true,\"params\":\"{{\\\"NotifyWhenReady\\\":true,\\\"Keep\\\":2}}\"}}");
            var updated = Actions(Ann)[0];
            var parameters = JObject.Parse((string)updated["Params"]);
            Assert.Equal("0 6 * * *", (string)updated["Schedule"]);
            Assert.True((bool)updated["GenerateOnce"]);
            Assert.True((bool)parameters["NotifyWhenReady"]);
            Assert.Equal(1, (int)parameters["Keep"]);
            Assert.Matches(@"""Updated"": ?""\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\.000Z""", (string)updated["Params"]);

            Assert.Equal(HttpStatusCode.BadRequest, TestServer.Send(Bob, HttpMethod.Post, Url, $"{{\"ID\":{id},\"schedule\":\"x\"}}").Item1);

            TestServer.Post(Ann, Url, $"{{\"ID\":{id},\"initiaterollback\":true,\"schedule\":\"0 7 * * *\",\"generateonce\":false}}");
            var rolledBack = Actions(Ann)[0];
            // A rollback request sets Status 4 and RollbackStatus 0, and forces GenerateOnce to
            // true although the request said false. While RollbackStatus stays 0, any further
            // update is refused.
            Assert.Equal(4, (int)rolledBack["Status"]);
            Assert.True((bool)rolledBack["GenerateOnce"]);
            Assert.Equal(0, (int)JObject.Parse((string)rolledBack["Params"])["RollbackStatus"]);
            var refused = TestServer.Send(Ann, HttpMethod.Post, Url, $"{{\"ID\":{id},\"schedule\":\"x\"}}");
            Assert.Equal(HttpStatusCode.BadRequest, refused.Item1);
            Assert.Contains("rollback is not finished", refused.Item2);

            using (var db = new DPContext())
            {
                db.Jobs.Find(id).Params = "{\"RollbackStatus\":1}";
                db.SaveChanges();
            }
            refused = TestServer.Send(Ann, HttpMethod.Post, Url, $"{{\"ID\":{id},\"initiaterollback\":true}}");
            Assert.Equal(HttpStatusCode.BadRequest, refused.Item1);
            Assert.Contains("already in progress", refused.Item2);
        }

        [Fact]
        public void DeleteQueuesRecurringActionsAndAbortsRunningOnes()
        {
            var once = Create(Ann, "{\"action\":\"Copy\",\"params\":\"{}\"}");
            Assert.Equal(HttpStatusCode.BadRequest, TestServer.Send(Ann, HttpMethod.Delete, Url, "id=" + once).Item1);

            TestServer.AddAccount(LogLevel.Debug);
            var queue = TestServer.Site("sites/jobs/Lists/DPJobQueue");
            var recurring = Create(Ann, "{\"action\":\"Move\",\"params\":\"{\\\"A\\\":1}\",\"generateonce\":false}");
            var running = Create(Ann, "{\"action\":\"Sync\",\"params\":\"{}\",\"generateonce\":false}");
            var bobs = Create(Bob, "{\"action\":\"Copy\",\"params\":\"{}\"}");
            // Putting a RecurringJob for running into JobScheduler.RecurringJobs makes it a
            // running job. Its deletion must then cancel job.Abort and remove the entry.
            var job = new RecurringJob(running);
            JobScheduler.RecurringJobs[running] = job;

            Assert.Equal(HttpStatusCode.OK, TestServer.Send(Ann, HttpMethod.Delete, Url, "id=" + recurring).Item1);
            var item = JObject.Parse(File.ReadAllText(Path.Combine(queue, "1.json")));
            // Deleting a recurring action writes queue item 1.json with DPLJob_Status 2. Its Title
            // is the id, an underscore, the action name, a bar and the params; for id 7 that is
            // 7_Move|{"A":1}.
            Assert.Equal(2, (int)item["DPLJob_Status"]);
            Assert.Equal(recurring + "_Move|{\"A\":1}", (string)item["Title"]);

            Assert.Equal(HttpStatusCode.BadRequest, TestServer.Send(Ann, HttpMethod.Delete, Url, "id=x").Item1);
            // An empty body deletes all of the caller's actions. Afterwards Ann has none and Bob's
            // is untouched. The queue still holds only the earlier file, so the running job was
            // aborted rather than queued.
            Assert.Equal(HttpStatusCode.OK, TestServer.Send(Ann, HttpMethod.Delete, Url, "").Item1);
            Assert.Empty(Actions(Ann));
            Assert.Equal(new[] { bobs }, Ids(Actions(Bob)));
            Assert.Single(Directory.GetFiles(queue));
            Assert.True(job.Abort.IsCancellationRequested);
            Assert.False(JobScheduler.RecurringJobs.ContainsKey(running));
            using (var db = new DPContext())
            {
                var logs = db.Logs.Where(l => l.JobId == running).OrderBy(l => l.ID).ToArray();
                Assert.Equal(new[] { "ActionsController", "ActionsController" }, logs.Select(l => l.Source));
                Assert.StartsWith($"Processing job {running} aborted by user request. {{", logs[0].Message);
                Assert.Contains("\"Status\":\"Finished\"", logs[1].Message);
            }
        }

        [Fact]
        public void LogsBelowTheAccountsLevelAreNotStored()
        {
            TestServer.AddAccount(LogLevel.Info);
            // At Info level the Debug entry is dropped. The Warning entry is stored with its data
            // object appended as compact JSON after a space.
            LogHelper.AddLog(1, "debug", null, DPLiteBackend.Models.LogType.Debug);
            LogHelper.AddLog(1, "warning", new { A = 1 }, DPLiteBackend.Models.LogType.Warning);
            using (var db = new DPContext())
                Assert.Equal(new[] { "warning {\"A\":1}" }, db.Logs.Select(l => l.Message).ToArray());
        }
    }
}
