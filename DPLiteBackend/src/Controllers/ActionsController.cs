/*
 * Serves the signed-in user's scheduled actions over HTTP. It lists them with optional id and date
 * filters, creates or updates one from a JSON body, and deletes one or all of them. Each handler
 * lowercases the login name from the HTTP context, appends ';', and matches it as a prefix of
 * Originator on jobs whose ActionType is 'Action'. Deleting a recurring job also posts an item to
 * a SharePoint list. If the job is held in JobScheduler.RecurringJobs, the handler instead waits
 * for it to go idle and sends it abort commands. Unexpected exceptions are logged and answered
 * with 500, while HttpResponseExceptions built inside pass through unchanged.
 */
using DPLiteBackend.Common;
using DPLiteDataLayer.Models;
using Microsoft.Owin.Logging;
using Microsoft.SharePoint.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;

namespace DPLiteBackend.Controllers
{
    public class ActionsController : ApiController
    {
        /// <summary>
        /// Returns the caller's actions as a JSON string. The id filter runs in the database, and
        /// the date filters run in memory after the rows are loaded.
        /// </summary>
        public string Get(HttpRequestMessage request)
        {
            try
            {
                // Query values that fail to parse are dropped silently. So ?id=abc lists every
                // owned action instead of failing, and a bad date leaves that bound open.
                int? actionId = null;
                DateTime? dateFrom = null;
                DateTime? dateTo = null;
                var qscoll = request.GetQueryNameValuePairs();
                foreach (KeyValuePair<string, string> entry in qscoll)
                {
                    string key = entry.Key.ToLowerInvariant();
                    switch (key)
                    {
                        case "id":
                            try
                            {
                                actionId = Convert.ToInt32(entry.Value);
                            }
                            catch { }
                            break;
                        case "datefrom":
                            try
                            {
                                // DateTime.Parse reads a value with no offset as local time, and
                                // it is then converted to UTC to compare with Date, which Post
                                // stores in UTC.
                                dateFrom = DateTime.Parse(entry.Value).ToUniversalTime();
                            }
                            catch { }
                            break;
                        case "dateto":
                            try
                            {
                                dateTo = DateTime.Parse(entry.Value).ToUniversalTime();
                            }
                            catch { }
                            break;
                        default:
                            break;
                    }
                }
                // Getting current user id
                string loginName = HttpContext.Current.User?.Identity?.Name;
                // The 401 thrown here passes through the HttpResponseException catch below
                // unchanged instead of becoming a 500.
                if (string.IsNullOrEmpty(loginName))
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only authorized user can retrieve scheduled actions."));
                }
                // The trailing ";" keeps owner matches from running past the login name, so
                // "dom\ann;" does not match "dom\anna;". Get, Post and Delete all use StartsWith, so
                // only the owner, who stands first in Originator, is matched.
                loginName = loginName.ToLowerInvariant() + ";";
                using (var db = new DPLiteDataLayer.Models.DPContext())
                {
                    // ToArray runs the SQL query first. The date test below then runs on the
                    // loaded rows, because it parses each row's Params JSON in C#.
                    return JsonConvert.SerializeObject(
                        (actionId.HasValue
                        ? db.Jobs.Where(j => j.Originator.ToLower().StartsWith(loginName) && j.ID == actionId.Value && j.ActionType == "Action")
                        : db.Jobs.Where(j => j.Originator.ToLower().StartsWith(loginName) && j.ActionType == "Action")).ToArray().Where(q =>
                        {
                            if (dateFrom.HasValue || dateTo.HasValue)
                            {
                                // A row passes when its Date lies in the range, with an absent
                                // bound left open. Example: dateFrom set, dateTo absent and Date
                                // earlier than dateFrom fails here and falls through to the
                                // ExecutionTime test.
                                if ((!dateFrom.HasValue || dateFrom.Value <= q.Date) && (!dateTo.HasValue || dateTo.Value >= q.Date))
                                    return true;
                                else
                                {
                                    try
                                    {
                                        // Second chance for the row: the ExecutionTime string
                                        // inside Params is tested against the same bounds. Any
                                        // exception while reading or parsing it excludes the row.
                                        DateTime contDateStart = DateTime.Parse(LTCommonHelper.GetStrValue(System.Json.JsonValue.Parse(q.Params), "ExecutionTime")).ToUniversalTime();
                                        if ((!dateFrom.HasValue || dateFrom.Value <= contDateStart) && (!dateTo.HasValue || dateTo.Value >= contDateStart))
                                            return true;
                                    }
                                    catch { }
                                    return false;
                                }
                            }
                            // With neither bound given, every row from the query is kept.
                            return true;
                        }));
                }
            }
            catch (HttpResponseException) { throw; }
            catch (Exception exc)
            {
                // The failure is logged through the OWIN logger before the message is sent back
                // with a 500.
                Startup.app.CreateLogger<ActionsController>().WriteError($"Failed getting actions: {exc.Message}", exc);
                throw new HttpResponseException(
                    request.CreateErrorResponse(HttpStatusCode.InternalServerError, exc.Message, exc));
            }
        }

        /// <summary>
        /// Creates an action when the JSON body has no 'ID' key and otherwise updates the caller's
        /// action with that ID. Key names are matched exactly: 'ID' in upper case, and 'schedule',
        /// 'generateonce', 'params' and 'initiaterollback' in lower case.
        /// </summary>
        public IHttpActionResult Post(HttpRequestMessage request)
        {
            try
            {
                // Getting current user id
                string loginName = HttpContext.Current.User?.Identity?.Name;
                if (string.IsNullOrEmpty(loginName))
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only authorized user can create/update scheduled action."));
                }
                loginName = loginName.ToLowerInvariant() + ";";
                // .Result blocks until the body is read. A JSON parse error on the next lines
                // lands in the general catch and yields 500.
                string strBody = request.Content.ReadAsStringAsync().Result;
                using (var db = new DPLiteDataLayer.Models.DPContext())
                {
                    var body = System.Json.JsonValue.Parse(strBody);
                    // schedule falls back to an empty string, and generateOnce to true, when the
                    // key is absent or the cast from its JSON value throws. For updates, the
                    // ContainsKey checks below decide whether these values are applied at all.
                    string schedule = "";
                    try
                    {
                        schedule = (string)body["schedule"];
                    }
                    catch { }
                    bool generateOnce = true;
                    try
                    {
                        generateOnce = (bool)body["generateonce"];
                    }
                    catch { }
                    if (body.ContainsKey("ID"))
                    {
                        // Updating existing action
                        int actionId = Convert.ToInt32(body["ID"].ToString());
                        // The ID is converted from the JSON text of the value, so 42 gives 42. The
                        // owner and ActionType filters make another user's job look the same as a
                        // missing one.
                        var actions = db.Jobs.Where(j => j.Originator.ToLower().StartsWith(loginName) && j.ID == actionId && j.ActionType == "Action");
                        Job action = null;
                        // First throws on an empty result. Swallowing it leaves action null, so
                        // the 400 below is sent.
                        try
                        {
                            action = actions.First();
                        }
                        catch { }
                        if (action != null)
                        {
                            // A rollback request only needs the key to be present; its value is
                            // never read.
                            if (body.ContainsKey("initiaterollback"))
                            {
                                // Stored Params must be valid JSON on this path, because a parse
                                // failure is not caught here and becomes a 500.
                                var actionParams = System.Json.JsonValue.Parse(action.Params);
                                double? rollbackStatus = LTCommonHelper.GetNumValue(actionParams, "RollbackStatus");
                                // A RollbackStatus equal to 1 is refused with 400. Any other
                                // value, or none, is overwritten with 0.
                                if (rollbackStatus.HasValue && rollbackStatus.Value == 1)
                                {
                                    throw new HttpResponseException(
                                        request.CreateErrorResponse(HttpStatusCode.BadRequest, "Scheduled action rollback is already in progress."));
                                }
                                actionParams["RollbackStatus"] = 0;
                                // Status 4 is the value the update branch below refuses, so edits
                                // through this endpoint stay blocked while it holds. Schedule is
                                // overwritten even if 'schedule' was not sent, in which case it
                                // becomes empty, and GenerateOnce is forced to true.
                                action.Status = 4;
                                action.Schedule = schedule;
                                action.GenerateOnce = true;
                                action.Params = actionParams.ToString();
                            }
                            else
                            {
                                if (action.Status == 4)
                                {
                                    throw new HttpResponseException(
                                        request.CreateErrorResponse(HttpStatusCode.BadRequest, "Can't update scheduled action if rollback is not finished yet."));
                                }
                                // changed only records that a field was sent, even with the same
                                // value. A body holding just 'ID' returns 200 without saving.
                                bool changed = false;
                                if (body.ContainsKey("generateonce"))
                                {
                                    changed = true;
                                    action.GenerateOnce = generateOnce;
                                }
                                if (body.ContainsKey("schedule"))
                                {
                                    changed = true;
                                    action.Schedule = schedule;
                                }
                                if (body.ContainsKey("params"))
                                {
                                    try
                                    {
                                        // 'params' must be a string that holds JSON, not a nested
                                        // object. Only NotifyWhenReady is copied into the stored
                                        // Params; other keys are ignored, and an unparsable value
                                        // is skipped silently.
                                        var newParams = System.Json.JsonValue.Parse((string)body["params"]);
                                        bool paramsChanged = false;
                                        // Starts from an empty object, so stored Params that are
                                        // not valid JSON are replaced rather than blocking the
                                        // update.
                                        System.Json.JsonValue actionParams = new System.Json.JsonObject();
                                        try
                                        {
                                            actionParams = System.Json.JsonValue.Parse(action.Params);
                                        }
                                        catch { }
                                        if (newParams.ContainsKey("NotifyWhenReady"))
                                        {
                                            actionParams["NotifyWhenReady"] = LTCommonHelper.GetBoolValue(newParams, "NotifyWhenReady");
                                            paramsChanged = true;
                                        }
                                        if (paramsChanged)
                                        {
                                            changed = true;
                                            action.Params = actionParams.ToString();
                                        }
                                    }
                                    catch { }
                                }
                                if (!changed)
                                    return Ok();
                                // Stamps Updated in UTC, with the milliseconds written as a
                                // literal .000. If the stored Params cannot be parsed, the catch
                                // replaces them with an object holding only Updated, dropping the
                                // old text.
                                try
                                {
                                    var actionParams = System.Json.JsonValue.Parse(action.Params);
                                    actionParams["Updated"] = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.000Z");
                                    action.Params = actionParams.ToString();
                                }
                                catch
                                {
                                    action.Params = new System.Json.JsonObject(
                                        new KeyValuePair<string, System.Json.JsonValue>("Updated", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.000Z"))).ToString();
                                }
                            }
                            // This save serves both the rollback and the update paths; the
                            // rollback path does not stamp Updated.
                            db.SaveChanges();
                        }
                        else
                        {
                            throw new HttpResponseException(
                                request.CreateErrorResponse(HttpStatusCode.BadRequest, "Scheduled action with given id and owned by current user hasn't been found."));
                        }
                    }
                    else
                    {
                        // Creating new action
                        var newAction = new Job()
                        {
                            Originator = loginName + ";",
                            GenerateOnce = generateOnce,
                            Schedule = schedule,
                            Action = (string)body["action"],
                            Params = (string)body["params"]
                        };
                        // Originator is built from loginName, which already ends in ';', so it
                        // begins with the same prefix the StartsWith lookups match. Date is
                        // stamped in UTC for the Get date filter.
                        newAction.Date = DateTime.Now.ToUniversalTime();
                        newAction.Status = 0;
                        // Without ActionType 'Action', the row would not be found by Get, Post or
                        // Delete in this controller.
                        newAction.ActionType = "Action";
                        db.Jobs.Add(newAction);
                        db.SaveChanges();
                        // The ID is read after SaveChanges, so the caller receives the key the
                        // database assigned.
                        return Ok(newAction.ID);
                    }
                }
                // Only the update path reaches this point, after its save.
                return Ok();
            }
            catch (HttpResponseException) { throw; }
            catch (Exception exc)
            {
                Startup.app.CreateLogger<ActionsController>().WriteError($"Failed scheduling/updating action: {exc.Message}", exc);
                throw new HttpResponseException(
                    request.CreateErrorResponse(HttpStatusCode.InternalServerError, exc.Message, exc));
            }
        }

        /// <summary>
        /// Deletes one owned action named by "id" in a form-encoded body. With no id, it deletes all
        /// of the caller's actions, and an id that is not a number is refused.
        /// </summary>
        public async Task<IHttpActionResult> Delete(HttpRequestMessage request)
        {
            try
            {
                // -1 stands for 'no id given' and selects the query for all owned actions below.
                int actionId = -1;
                // Getting current user id
                string loginName = HttpContext.Current.User?.Identity?.Name;
                if (string.IsNullOrEmpty(loginName))
                {
                    throw new HttpResponseException(
                        request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only authorized user can remove scheduled actions."));
                }
                // Getting action id
                string strBody = await request.Content.ReadAsStringAsync();
                // The id is read from a form-encoded body, not the query string, and its key is
                // matched case-insensitively. A repeated id key gives a comma-joined value that
                // fails to convert and is answered with 400.
                var qscoll = System.Web.HttpUtility.ParseQueryString(strBody);
                foreach (string key in qscoll.AllKeys)
                {
                    switch (key.ToLowerInvariant())
                    {
                        case "id":
                            try
                            {
                                actionId = Convert.ToInt32(qscoll[key]);
                            }
                            catch
                            {
                                throw new HttpResponseException(
                                    request.CreateErrorResponse(HttpStatusCode.BadRequest, "Scheduled action with given id and owned by current user hasn't been found."));
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Removing action
                loginName = loginName.ToLowerInvariant() + ";";
                using (var db = new DPLiteDataLayer.Models.DPContext())
                {
                    var actions = actionId == -1 ? db.Jobs.Where(j => j.Originator.ToLower().StartsWith(loginName) && j.ActionType == "Action")
                        : db.Jobs.Where(j => j.Originator.ToLower().StartsWith(loginName) && j.ID == actionId && j.ActionType == "Action");
                    List<Job> actionsToAbort = new List<Job>();
                    // Any runs one query to test for existence, and ToArray runs it again to load
                    // the rows.
                    if (actions.Any())
                    {
                        var jobs = actions.ToArray();
                        // The SharePoint client is fetched whenever something matches, even if no
                        // matched job is recurring. So a null client stops the whole delete before
                        // any row is removed.
                        var client = await AuthenticationHelper.GetClientContextPnP();
                        // Check if app is granted necessary rights
                        if (client == null)
                        {
                            throw new HttpResponseException(
                                request.CreateErrorResponse(HttpStatusCode.BadRequest, "Site user name and password not found in KeyVault. To create a new delegation, contact your administrator."));
                        }
                        foreach (var a in jobs)
                        {
                            // Remove only marks the row. Nothing is deleted until SaveChanges
                            // after the loop, so all rows go or stay together.
                            db.Jobs.Remove(a);
                            // Remove from RecurringJobs list (DPJoblQueue) if is recurring
                            if (a.GenerateOnce == false)
                            {
                                try
                                {
                                    // Checking if delegation is running here at the moment
                                    if (JobScheduler.RecurringJobs.ContainsKey(a.ID))
                                    {
                                        // A job held in JobScheduler.RecurringJobs gets no list
                                        // item; it is queued for the abort loop after the save
                                        // instead.
                                        actionsToAbort.Add(a);
                                        continue;
                                    }
                                    // For a recurring job not held by the scheduler, one item is
                                    // added to the DPJobQueue list. It carries DPLJob_Status 2 and
                                    // the Title '<id>_<action>|<params>'. The first ExecuteQuery
                                    // loads the list, and the second commits the item.
                                    var dplist = client.Web.GetListByUrl("Lists/DPJobQueue");
                                    client.Load(dplist);
                                    client.ExecuteQuery();
                                    ListItemCreationInformation listItemCreationInfo = new ListItemCreationInformation();
                                    ListItem requestItem = dplist.AddItem(listItemCreationInfo);
                                    requestItem["DPLJob_Status"] = 2;
                                    requestItem["Title"] = a.ID.ToString() + "_" + (a.Action + "|" + a.Params);
                                    requestItem.Update();
                                    client.ExecuteQuery();
                                }
                                catch (Exception exc2)
                                {
                                    // A failure here is only logged, so the database row is still
                                    // deleted.
                                    Startup.app.CreateLogger<ActionsController>().WriteError($"Failed marking recurring job for deletion: {exc2.Message}", exc2);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new HttpResponseException(
                            request.CreateErrorResponse(HttpStatusCode.BadRequest, "Scheduled action with given id and owned by current user hasn't been found."));
                    }
                    // The rows are deleted before any abort is sent.
                    db.SaveChanges();
                    if (actionsToAbort.Count > 0)
                    {
                        foreach (var job in actionsToAbort)
                        {
                            // Jobs are handled one after another, and each one may hold this
                            // request for up to 30 seconds.
                            LogHelper.AddLog(job.ID, $"Processing job {job.ID} aborted by user request.",
                                new { ExecutionTime = DateTime.Now, Status = "Aborted" },
                                Models.LogType.Debug);
                            // Try for 30 seconds to get IsProcessing = false
                            int iterations = 30 * 1000 / 500; // Each iteration is delayed by 500 ms
                            // The loop polls 60 times, 500 ms apart. On the first idle poll,
                            // ProcessAbortCommand(false) is sent; if the job stays busy, the loop
                            // simply runs out.
                            for (int i = 0; i < iterations; i++)
                            {
                                if (JobScheduler.RecurringJobs[job.ID].IsProcessing == false)
                                {
                                    JobScheduler.RecurringJobs[job.ID].ProcessAbortCommand(false);
                                    break;
                                }
                                else
                                    Thread.Sleep(500);
                            }
                            LogHelper.AddLog(job.ID, $"Processing job {job.ID} aborted.",
                                    new { ExecutionTime = DateTime.Now, Status = "Finished" },
                                    Models.LogType.Debug);
                            // ProcessAbortCommand(true) is sent whether or not the idle poll
                            // succeeded, after the 'aborted' log entry.
                            JobScheduler.RecurringJobs[job.ID].ProcessAbortCommand(true);                            
                        }
                    }
                }
                return Ok();
            }
            catch (HttpResponseException) { throw; }
            catch (Exception exc)
            {
                Startup.app.CreateLogger<ActionsController>().WriteError($"Failed removing scheduled action: {exc.Message}", exc);
                throw new HttpResponseException(
                    request.CreateErrorResponse(HttpStatusCode.InternalServerError, exc.Message, exc));
            }
        }


        /// <summary>
        /// Util for decryption.
        /// </summary>
        private static string Decrypt(string text)
        {
            try
            {
                byte[] combin = Convert.FromBase64String(text);
                using (Aes aes = Aes.Create())
                {
                    aes.IV = combin.Skip(combin.Length - 16).ToArray();
                    aes.Key = aes.IV.Reverse().ToArray();
                    using (MemoryStream ms = new MemoryStream(combin.Take(combin.Length - 16).ToArray()))
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            catch
            {
                return text;
            }
        }
    }
}
