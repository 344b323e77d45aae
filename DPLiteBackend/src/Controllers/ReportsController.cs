/*
 * Exposes a user's scheduled report jobs over Web API, which picks each action by its method name:
 * Get returns matching jobs as a JSON string, Post creates a job or updates one, and Delete
 * removes jobs and tidies SharePoint content they left. Each action takes the caller's login from
 * the current HttpContext, answers anonymous callers with 401, and matches the lower-cased login
 * plus ';' against a job's semicolon-separated Originator list. Get accepts the caller anywhere in
 * that list, while updating and deleting require the caller as the first entry, which is where
 * Post writes the creator.
 */
using DPLiteDataLayer.Models;
using Microsoft.Owin.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Microsoft.SharePoint.Client;
using System.Data.Entity;
using System.Json;

namespace DPLiteBackend.Controllers
{
    public class ReportsController : ApiController
    {
        /// <summary>
        /// Returns the caller's jobs whose ActionType is null, serialized by Json.NET into a
        /// string; an optional id query parameter narrows the result to that one job.
        /// </summary>
        public string Get(HttpRequestMessage request)
        {
            try
            {
                int? id = null;

                var queryParams = request.GetQueryNameValuePairs();

                // The key is compared case-insensitively and only the first id key is used; a
                // value Convert cannot turn into an int leaves id null, so ?id=abc returns all the
                // caller's jobs instead of none.
                foreach (var qp in queryParams)
                {
                    if (qp.Key.ToLowerInvariant() == "id")
                    {
                        try
                        {
                            id = Convert.ToInt32(qp.Value);
                            break;
                        }
                        catch
                        {
                            break;
                        }
                    }
                }

                // A null User or Identity gives a null name, which the next check treats like an
                // empty one and answers with 401.
                string loginName = HttpContext.Current.User?.Identity?.Name;

                if (string.IsNullOrEmpty(loginName))
                {
                    throw (new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only authorized user can retrieve scheduled reports.")));
                }

                // The trailing ';' makes matches whole entries: for login Bob the needle is
                // "bob;", which Originator "alice;bob;" contains as ";bob;", while "bobby;" does
                // not match.
                loginName = loginName.ToLowerInvariant() + ";";

                using (DPContext ctx = new DPContext())
                {
                    Job[] data;

                    if (id.HasValue)
                    {
                        // Both queries accept the caller as the first Originator entry or as any
                        // later one; the id filter is the only difference between them.
                        data = ctx.Jobs.Where(j => (j.Originator.ToLower().StartsWith(loginName) || j.Originator.ToLower().Contains(";" + loginName)) && j.ID == id.Value && j.ActionType == null).ToArray();
                    }
                    else
                    {
                        data = ctx.Jobs.Where(j => (j.Originator.ToLower().StartsWith(loginName) || j.Originator.ToLower().Contains(";" + loginName)) && j.ActionType == null).ToArray();
                    }

                    return JsonConvert.SerializeObject(data);
                }
            }
            catch (HttpResponseException)
            {
                // Errors built above, such as the 401, are rethrown unchanged so the general
                // handler below does not turn them into 500s.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and answered with 500 carrying the exception
                // message.
                Startup.app.CreateLogger<ReportsController>().WriteError("Failed getting reports: " + ex.Message, ex);
                throw (new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message, ex)));
            }
        }

        /// <summary>
        /// Creates a job when the JSON body has no ID key, otherwise updates the caller's own job
        /// with that ID; optional fields that are missing or of the wrong type fall back to
        /// defaults instead of failing.
        /// </summary>
        public IHttpActionResult Post(HttpRequestMessage request)
        {
            try
            {
                string loginName = HttpContext.Current.User?.Identity?.Name;

                if (string.IsNullOrEmpty(loginName))
                {
                    throw (new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only authorized user can create/update scheduled report.")));
                }

                loginName = loginName.ToLowerInvariant() + ";";

                // The body is read by blocking on the async read.
                string content = request.Content.ReadAsStringAsync().Result;

                using (DPContext ctx = new DPContext())
                {
                    // Malformed JSON makes Parse throw, which ends in the 500 handler.
                    var jsonBody = System.Json.JsonValue.Parse(content);

                    // Reading a missing key or casting a value of the wrong JSON type throws, so
                    // each of these three fields keeps its default: an empty schedule,
                    // generateonce true, and no extra users.
                    string schedule = "";
                    try
                    {
                        schedule = (string)jsonBody["schedule"];
                    }
                    catch
                    {
                    }

                    bool generateOnce = true;
                    try
                    {
                        generateOnce = (bool)jsonBody["generateonce"];
                    }
                    catch
                    {
                    }

                    var genFor = new string[] { };
                    try
                    {
                        // Splits the list on ';', then drops empty entries, external accounts
                        // marked #ext# in any case and the caller's own login, then removes exact
                        // duplicates: for caller Alice, "bob;alice;x#EXT#y;bob" becomes ["bob"].
                        genFor = ((string)jsonBody["generatefor"]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(userLogin => !userLogin.ToLowerInvariant().Contains("#ext#") && userLogin.ToLowerInvariant() != loginName.TrimEnd(';')).Distinct().ToArray();
                    }
                    catch
                    {
                    }

                    // An ID key selects the update path; its JSON text is converted to an int, so
                    // a value that is not a plain integer, such as "abc", ends in the 500 handler.
                    if (jsonBody.ContainsKey("ID"))
                    {
                        var id = Convert.ToInt32(jsonBody["ID"].ToString());

                        // Only a job listing the caller as its first Originator entry qualifies,
                        // so users added through generatefor can read the job but cannot change it
                        // here.
                        var queryID = ctx.Jobs.Where(j => j.Originator.ToLower().StartsWith(loginName) && j.ID == id && j.ActionType == null);
                        Job existingJob = null;
                        // First throws when nothing matches; the empty catch turns that into null,
                        // which leads to the 400 below.
                        try
                        {
                            existingJob = queryID.First();

                        }
                        catch
                        {
                        }

                        if (existingJob != null)
                        {
                            var changed = false;

                            // Each field is overwritten whenever its key is present, even if its
                            // value failed to parse above: "schedule": 5 stores an empty schedule.
                            if (jsonBody.ContainsKey("generateonce"))
                            {
                                changed = true;
                                existingJob.GenerateOnce = generateOnce;
                            }

                            if (jsonBody.ContainsKey("schedule"))
                            {
                                changed = true;
                                existingJob.Schedule = schedule;
                            }

                            if (jsonBody.ContainsKey("generatefor"))
                            {
                                changed = true;
                                // Rebuilds the list with the caller first: caller alice with
                                // generatefor "bob" gives "alice;bob;", and an empty list gives
                                // "alice;;".
                                existingJob.Originator = loginName + (genFor != null ? String.Join(";", genFor) : "") + ";";
                            }

                            // params arrives as a string holding JSON; only NotifyWhenReady, and
                            // FolderUrl together with WebUrl, are merged into the stored params,
                            // other keys are ignored, and any failure here is swallowed so the
                            // other field updates are still saved.
                            if (jsonBody.ContainsKey("params"))
                            {
                                try
                                {
                                    var payloadParams = JsonValue.Parse((string)jsonBody["params"]);

                                    var paramsChanged = false;

                                    // Stored params that cannot be parsed are replaced by an empty
                                    // object, so the merge then keeps only the incoming keys.
                                    JsonValue existingJobParams = new JsonObject();
                                    try
                                    {
                                        existingJobParams = JsonValue.Parse(existingJob.Params);
                                    }
                                    catch
                                    {
                                    }

                                    if (payloadParams.ContainsKey("NotifyWhenReady"))
                                    {
                                        existingJobParams["NotifyWhenReady"] = Common.LTCommonHelper.GetBoolValue(payloadParams, "NotifyWhenReady");
                                        paramsChanged = true;
                                    }

                                    // FolderUrl and WebUrl are copied only as a pair; sending just
                                    // one of them changes nothing.
                                    if (payloadParams.ContainsKey("FolderUrl") && payloadParams.ContainsKey("WebUrl"))
                                    {
                                        existingJobParams["FolderUrl"] = Common.LTCommonHelper.GetStrValue(payloadParams, "FolderUrl");
                                        existingJobParams["WebUrl"] = Common.LTCommonHelper.GetStrValue(payloadParams, "WebUrl");
                                        paramsChanged = true;
                                    }

                                    if (paramsChanged)
                                    {
                                        changed = true;
                                        existingJob.Params = existingJobParams.ToString();
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // With none of the four keys present, or with only a params value that
                            // changed nothing, the job is not saved and 200 is returned.
                            if (!changed)
                            {
                                return Ok();
                            }

                            // Every saved update stamps Updated in params with the current UTC
                            // time to the second, with the milliseconds always written as 000.
                            try
                            {
                                var existingParams = JsonValue.Parse(existingJob.Params);
                                existingParams["Updated"] = DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.000Z");
                                existingJob.Params = existingParams.ToString();
                            }
                            catch (Exception)
                            {
                                // When the stored params do not parse, they are replaced by an
                                // object holding only Updated, so their earlier content is
                                // dropped.
                                existingJob.Params = new JsonObject(new KeyValuePair<string,JsonValue>[] {
                                    new KeyValuePair<string, JsonValue>("Updated", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.000Z")),
                                }).ToString();
                            }

                            ctx.SaveChanges();
                        }
                        else
                        {
                            // No job with that ID lists the caller first, whether it does not
                            // exist, belongs to someone else or has an ActionType, so the request
                            // fails with 400.
                            throw (new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.BadRequest, "Scheduled report with given id and owned by current user hasn't been found.")));
                        }
                    }
                    else
                    {
                        // A new job starts with status 0 and the current UTC time; a missing
                        // action or params key throws and ends in the 500 handler, and params is
                        // stored as the raw string sent.
                        Job job = new Job { Originator = loginName + (genFor != null ? String.Join(";", genFor) : "") + ";", GenerateOnce = generateOnce, Schedule = schedule, Date = DateTime.Now.ToUniversalTime(), Action = (string)jsonBody["action"], Params = (string)jsonBody["params"], Status = 0 };
                        ctx.Jobs.Add(job);
                        ctx.SaveChanges();

                        // The new job's ID is read after SaveChanges and returned, so the client
                        // can later update or delete it.
                        return Ok(job.ID);
                    }
                }

                // Reached only after an update that saved changes.
                return Ok();
            }
            catch (HttpResponseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Startup.app.CreateLogger<ReportsController>().WriteError("Failed scheduling/updating report: " + ex.Message, ex);
                throw (new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message, ex)));
            }
        }

        /// <summary>
        /// Deletes the caller's jobs whose IDs the body lists as comma-separated text, such as
        /// "3,7,12", first removing SharePoint content that some job actions leave behind.
        /// </summary>
        public async Task<IHttpActionResult> Delete(HttpRequestMessage request)
        {
            try
            {
                string loginName = HttpContext.Current.User?.Identity?.Name;

                if (string.IsNullOrEmpty(loginName))
                {
                    throw (new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.Unauthorized, "Only authorized user can delete scheduled reports.")));
                }

                loginName = loginName.ToLowerInvariant() + ";";

                string content = request.Content.ReadAsStringAsync().Result;
                try
                {
                    using (DPContext ctx = new DPContext())
                    {
                        // IDs are compared as text with each job's ID, so an entry such as " 7"
                        // matches nothing; as with updates, only jobs listing the caller first are
                        // found.
                        var idsToDelete = content.Split(',');

                        var jobs = ctx.Jobs.Where(j => j.Originator.ToLower().StartsWith(loginName) && idsToDelete.Contains(j.ID.ToString())).ToArray();

                        foreach (var job in jobs)
                        {
                            string reportFolderUrl = null;
                            string reportWebUrl = null;

                            try
                            {
                                // Enum.Parse is case-sensitive; an Action it cannot parse throws,
                                // is logged below, and the job is still removed without any
                                // cleanup.
                                switch ((Job.JobAction)Enum.Parse(typeof(Job.JobAction), job.Action))
                                {
                                    case Job.JobAction.ExportToPDF:
                                        // no cleanup required
                                        break;

                                    case Job.JobAction.ExportToExcel:
                                        // no cleanup required
                                        break;

                                    case Job.JobAction.ArchiveFinalReport:
                                        // no cleanup required
                                        break;

                                    // The file named by ArchiveId in the ArchiveFolder of the
                                    // job's params is deleted before the record, and only when the
                                    // job yields a SharePoint URL.
                                    case Job.JobAction.ArchiveAllData:
                                        // Remove temporary select from SP Store
                                        var spUrl = job.GetSPUrl();

                                        if (!string.IsNullOrEmpty(spUrl))
                                        {
                                            var cca = await DPLiteBackend.Common.LTCommonHelper.AquireSPUserContextByWebUrlAsync(spUrl);
                                            var job_params = job.GetParamsJson();

                                            Folder reportsFolder = cca.Web.Folders.GetByUrl(job_params["ArchiveFolder"]);
                                            cca.Load(reportsFolder);
                                            await cca.ExecuteQueryAsync();

                                            var file = reportsFolder.GetFile(job_params["ArchiveId"]);
                                            file.DeleteObject();
                                            cca.ExecuteQuery();
                                        }

                                        break;

                                    // HTML exports only note their folder and web URLs here; that
                                    // folder is handled after the job is marked for removal.
                                    case Job.JobAction.ExportToHTML:
                                        {
                                            var rmFilter = job.GetRMFilter();
                                            reportFolderUrl = rmFilter["folderUrl"];
                                            reportWebUrl = rmFilter["webUrl"];
                                        }

                                        break;

                                    case Job.JobAction.ExportToPowerPoint:
                                        // no cleanup required
                                        break;

                                    // An Action that parses but has no case here, such as a
                                    // numeric string naming no member, is removed and saved at
                                    // once, and continue skips the folder check below.
                                    default:
                                        // Remove unsupported jobs
                                        ctx.Jobs.Remove(job);

                                        ctx.SaveChanges();

                                        continue;
                                }
                            }
                            catch (Exception e)
                            {
                                Startup.app.CreateLogger<ReportsController>().WriteError(e.Message, e);
                            }

                            // Remove only marks the job; rows are deleted by the SaveChanges after
                            // the loop, or by an earlier one in the default branch, which commits
                            // every removal pending by then.
                            ctx.Jobs.Remove(job);

                            // Call cleanup just after record has been deleted so that we don't delete files needing by other jobs
                            if (!string.IsNullOrEmpty(reportFolderUrl) && !string.IsNullOrEmpty(reportWebUrl))
                            {
                                // The folder is deleted only when it holds no files, so any
                                // remaining file keeps it in place; a SharePoint error is logged
                                // and the other jobs are still processed.
                                try
                                {
                                    var cca = await DPLiteBackend.Common.LTCommonHelper.AquireSPUserContextByWebUrlAsync(reportWebUrl);

                                    Folder reportsFolder = cca.Web.Folders.GetByUrl(reportFolderUrl);
                                    cca.Load(reportsFolder, f => f.Files);
                                    await cca.ExecuteQueryAsync();

                                    var remained = reportsFolder.Files.Count;

                                    if (remained == 0)
                                    {
                                        reportsFolder.DeleteObject();
                                        cca.ExecuteQuery();
                                    }
                                }
                                catch (Exception e)
                                {
                                    Startup.app.CreateLogger<ReportsController>().WriteError(e.Message, e);
                                }
                            }
                        }

                        // One save commits all remaining removals; if it throws, the 500 handler
                        // runs, while SharePoint deletions already made stay done.
                        ctx.SaveChanges();
                    }
                }
                catch
                { throw; }

                // 200 is returned even when none of the listed IDs matched one of the caller's
                // jobs.
                return Ok();
            }
            catch (HttpResponseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Startup.app.CreateLogger<ReportsController>().WriteError("Failed deleting reports: " + ex.Message, ex);
                throw (new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message, ex)));
            }
        }

        static private string Decrypt(string text)
        {
            try
            {
                var cipherBytes = Convert.FromBase64String(text);

                using (var aes = Aes.Create())
                {
                    aes.IV = cipherBytes.Skip(cipherBytes.Length - 16).ToArray();
                    aes.Key = aes.IV.Reverse().ToArray();

                    using (MemoryStream mem = new MemoryStream(cipherBytes.Take(cipherBytes.Length - 16).ToArray()))
                    using (CryptoStream cryptoStream = new CryptoStream(mem, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    using (var reader = new StreamReader(cryptoStream, Encoding.UTF8))
                        return reader.ReadToEnd();
                }
            }
            catch
            {
                return text;
            }
        }
    }
}
