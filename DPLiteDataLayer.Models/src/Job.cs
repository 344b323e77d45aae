using System;
using System.Collections.Generic;
using System.Json;

namespace DPLiteDataLayer.Models
{
    /// <summary>
    /// Entity
    /// </summary>
    public class Job
    {
        /// <summary>
        /// Id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 0 - pending, 1 - running, 2 - completed, 3 - failed, 4 - skipped
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Email address of initator
        /// </summary>
        public string Originator { get; set; }

        /// <summary>
        /// Indicates if this job only runs once or every scheduled run
        /// </summary>
        public bool GenerateOnce { get; set; }

        /// <summary>
        /// Schedule, in cron format with the following exceptions
        /// 
        /// Range support: Cron supports rages if you simply separate a range with a dash.
        /// 
        /// Steps: Since steps are range based, the rule applies for ranges as well. So specifying every second minute would be: 0-59/2 * * * ?
        /// 
        /// Time zone support: To support time zone, use tz identifiers and append them to the cron string after a colon :value:. As an example, '0 5 23 * * *:America/Chicago:' would be fired at 05:00 am on Chicago every day. Similarily, '0 5 5 * * *:+08:' or '0 5 5 * * *:+08:00:' would be fired at 05:00 am on average everyday at +08:00 hours towards the east of GMT
        /// </summary>
        public string Schedule { get; set; }

        /// <summary>
        /// Job action
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// URI escaped parameters
        /// </summary>
        public string Params { get; set; }

        /// <summary>
        /// The date when the job was queued
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Download url(s). If this job generated files, this contains space separated list of file download urls
        /// </summary>
        public string FileUrls { get; set; }

        /// <summary>
        /// Error
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// This is used to classify what UI should be shown for a given job
        /// </summary>
        public string ActionType { get; set; }

        /// <summary>
        /// Changes made by this job; they are deleted when the job is deleted
        /// </summary>
        public ICollection<DPLiteDataLayer.Models.JobAction> ChangeActions { get; set; }

        /// <summary>
        /// Report actions
        /// </summary>
        public enum JobAction
        {
            ExportToPDF,
            ExportToExcel,
            ArchiveFinalReport,
            ArchiveAllData,
            ExportToHTML,
            ExportToPowerPoint
        }

        /// <summary>
        /// Gets the parameters as JSON
        /// </summary>
        /// <returns>The parsed Params</returns>
        public JsonValue GetParamsJson()
        {
            return JsonValue.Parse(Params);
        }

        /// <summary>
        /// Gets the url of the web the report was made for
        /// </summary>
        /// <returns>The "WebUrl" of Params, or null when absent</returns>
        public string GetSPUrl()
        {
            string url = null;
            JsonValue parameters = GetParamsJson();

            if (parameters.ContainsKey("WebUrl") && parameters["WebUrl"]?.JsonType == JsonType.String)
            {
                url = (string)parameters["WebUrl"];
            }

            return url;
        }

        /// <summary>
        /// Gets the report filter
        /// </summary>
        /// <returns>The "RMFilter" of Params, parsed when it is held as a JSON string</returns>
        public JsonValue GetRMFilter()
        {
            JsonValue filter = GetParamsJson()["RMFilter"];

            // A filter held as a JSON string is parsed
            if (filter.JsonType == JsonType.String)
            {
                filter = JsonValue.Parse((string)filter);
            }

            return filter;
        }
    }
}
