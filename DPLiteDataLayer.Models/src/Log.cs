using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DPLiteDataLayer.Models
{
    /// <summary>
    /// Entity
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Level
        /// </summary>
        public LogLevel Level { get; set; }

        /// <summary>
        /// Exact date and time in UTC format
        /// </summary>
        [Index("IX_Log_Date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Class this log item sourced from
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The id of the job that generated this log.
        /// </summary>
        [Index("IX_Log_JobId")]
        public int JobId { get; set; }
    }
}
