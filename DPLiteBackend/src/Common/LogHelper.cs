using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DPLiteBackend.Models;
using DPLiteDataLayer.Models;
using Newtonsoft.Json;

namespace DPLiteBackend.Common
{
    /// <summary>
    /// Job logs in the database
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// Stores a log entry for the job, unless the first Account is set to log only above that
        /// level
        /// </summary>
        public static void AddLog(int jobId, string message, object details, LogType type, [CallerFilePath] string callerFile = "")
        {
            using (var db = new DPContext())
            {
                var level = db.Accounts.Select(a => a.LogLevel).FirstOrDefault();
                if (level.HasValue && (int)level.Value > (int)type)
                    return;
                db.Logs.Add(new Log
                {
                    JobId = jobId,
                    Date = DateTime.UtcNow,
                    Level = (LogLevel)type,
                    Source = Path.GetFileNameWithoutExtension(callerFile),
                    Message = $"{message} {JsonConvert.SerializeObject(details)}"
                });
                db.SaveChanges();
            }
        }
    }
}
