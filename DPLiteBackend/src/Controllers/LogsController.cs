/*
 * Returns paged log entries, either for one job owned by the caller or for a date range that only
 * SharePoint administrators may read. Get parses the query string, requires a signed-in user and
 * picks a helper: jobId wins over start and end, and with neither a 400 is sent. Both helpers page
 * the same way, highest ID first, and return the total count along with the page number and size.
 * Failures are logged and turned into 500 responses that carry the exception message.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using DPLiteBackend.Common;
using DPLiteDataLayer.Models;
using Microsoft.Owin.Logging;

namespace DPLiteBackend.Controllers
{
    public class LogsController : ApiController
    {
        public async Task<IHttpActionResult> Get(HttpRequestMessage request)
        {
            try
            {
                var qscoll = request.GetQueryNameValuePairs();
                int? jobId = null;
                DateTime? start = null;
                DateTime? end = null;
                // Defaults are page 1 with 100 entries per page.
                int page = 1;
                int pageSize = 100;

                foreach (var entry in qscoll)
                {
                    string key = entry.Key.ToLowerInvariant();
                    switch (key)
                    {
                        case "jobid":
                            try { jobId = Convert.ToInt32(entry.Value); } catch { }
                            break;
                        case "start":
                            try { start = DateTime.Parse(entry.Value).ToUniversalTime(); } catch { }
                            break;
                        case "end":
                            try { end = DateTime.Parse(entry.Value).ToUniversalTime(); } catch { }
                            break;
                        case "page":
                            // page is raised to at least 1, and pagesize is clamped to 1..1000, so
                            // pagesize=5000 becomes 1000 and page=0 becomes 1. Unparsable values
                            // keep the defaults, and an unparsable jobId or date counts as absent.
                            try { page = Math.Max(1, Convert.ToInt32(entry.Value)); } catch { }
                            break;
                        case "pagesize":
                            try { pageSize = Math.Max(1, Math.Min(1000, Convert.ToInt32(entry.Value))); } catch { }
                            break;
                        default:
                            break;
                    }
                }

                string loginName = HttpContext.Current.User?.Identity?.Name;
                if (string.IsNullOrEmpty(loginName))
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only authorized user can retrieve logs."));
                }

                // If jobId is provided, return logs for that job (originator only)
                if (jobId.HasValue)
                {
                    // jobId takes precedence, so start and end are ignored whenever it parses.
                    return GetLogsByJobId(request, jobId.Value, loginName, page, pageSize);
                }
                // Otherwise, require date range and SharePoint admin check
                else if (start.HasValue && end.HasValue)
                {
                    return await GetLogsByDateRange(request, start.Value, end.Value, loginName, page, pageSize);
                }
                else
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.BadRequest, "Either 'jobId' or both 'start' and 'end' query parameters are required."));
                }
            }
            catch (HttpResponseException) { throw; }
            catch (Exception exc)
            {
                Startup.app.CreateLogger<LogsController>().WriteError($"Failed getting logs: {exc.Message}", exc);
                throw new HttpResponseException(
                    request.CreateErrorResponse(HttpStatusCode.InternalServerError, exc.Message, exc));
            }
        }

        /// <summary>
        /// Checks ownership with the lowercased login plus ';' prefix test on Originator, as
        /// ActionsController does, but without filtering on ActionType. It then returns one page of
        /// that job's logs.
        /// </summary>
        private IHttpActionResult GetLogsByJobId(HttpRequestMessage request, int jobId, string loginName, int page, int pageSize)
        {
            var loginNameLower = loginName.ToLowerInvariant() + ";";
            using (var db = new DPLiteDataLayer.Models.DPContext())
            {
                // Increase command timeout to 180 seconds for log queries
                db.Database.CommandTimeout = 180;
                // A job that does not exist and a job owned by someone else both get the same 401.
                var job = db.Jobs.Where(j => j.ID == jobId && j.Originator.ToLower().StartsWith(loginNameLower));
                if (!job.Any())
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only the job originator can retrieve logs for this job."));
                }
                // Ordered by ID descending, so page 1 holds the highest IDs.
                var logs = db.Logs.Where(l => l.JobId == jobId).OrderByDescending(l => l.ID);
                int totalLogsCount;
                Log[] data;
                try
                {
                    // Worked example with 250 logs and pageSize 100: page 3 skips 200 and takes
                    // min(100, 50) = 50. Page 4 skips 300, so takeItems is max(0, -50) = 0 and an
                    // empty array is returned without loading any rows.
                    totalLogsCount = logs.Count();
                    int skipItems = (page - 1) * pageSize;
                    int takeItems = Math.Max(0, Math.Min(pageSize, totalLogsCount - skipItems));
                    data = takeItems > 0 ? logs.Skip(skipItems).Take(takeItems).ToArray() : Array.Empty<Log>();
                }
                catch (Exception exc)
                {
                    Startup.app.CreateLogger<LogsController>().WriteError($"Failed retrieving logs from database: {exc.Message}", exc);
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.InternalServerError, $"Failed retrieving logs from database: {exc.Message}", exc));
                }
                return Ok(
                    new
                    {
                        TotalLogs = totalLogsCount,
                        CurrentPage = page,
                        PageSize = pageSize,
                        Logs = data
                    });
            }
        }

        /// <summary>
        /// Needs at least one Account row, because the first one is passed to the administrator
        /// check. The range then covers logs of all jobs, not only the caller's.
        /// </summary>
        private async Task<IHttpActionResult> GetLogsByDateRange(HttpRequestMessage request, DateTime start, DateTime end, string loginName, int page, int pageSize)
        {
            using (var db = new DPLiteDataLayer.Models.DPContext())
            {
                // Increase command timeout to 180 seconds for log queries
                db.Database.CommandTimeout = 180;
                Account acc = null;
                try
                {
                    acc = db.Accounts.First();
                }
                catch
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.InternalServerError, "No account configuration found."));
                }
                var isSPAdmin = false;
                try
                {
                    // loginName is passed as received, without lowercasing or the ';' suffix.
                    isSPAdmin = await AuthorizationHelper.IsSharePointAdministrator(loginName, acc);
                }
                catch(Exception exc)
                {
                    Startup.app.CreateLogger<LogsController>().WriteError($"Failed checking current user role: {exc.Message}", exc);
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.InternalServerError, $"Failed handling user role check request: {exc.Message}", exc));
                }
                if (!isSPAdmin)
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only SharePoint administrator can retrieve logs by date range."));
                }
                // Both bounds are inclusive, and a start later than end yields zero logs.
                var logs = db.Logs.Where(l => l.Date >= start && l.Date <= end).OrderByDescending(l => l.ID);
                int totalLogsCount;
                Log[] data;
                try
                {
                    // The counting and paging use the same arithmetic as GetLogsByJobId.
                    totalLogsCount = logs.Count();
                    int skipItems = (page - 1) * pageSize;
                    int takeItems = Math.Max(0, Math.Min(pageSize, totalLogsCount - skipItems));
                    data = takeItems > 0 ? logs.Skip(skipItems).Take(takeItems).ToArray() : Array.Empty<Log>();
                }
                catch (Exception exc)
                {
                    Startup.app.CreateLogger<LogsController>().WriteError($"Failed retrieving logs from database: {exc.Message}", exc);
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.InternalServerError, $"Failed retrieving logs from database: {exc.Message}", exc));
                }
                return Ok(
                    new
                    {
                        TotalLogs = totalLogsCount,
                        CurrentPage = page,
                        PageSize = pageSize,
                        Logs = data
                    });
            }
        }
    }
}
