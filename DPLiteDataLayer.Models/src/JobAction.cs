namespace DPLiteDataLayer.Models
{
    /// <summary>
    /// Entity
    /// </summary>
    public class JobAction
    {
        /// <summary>
        /// Id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Change type, for example create, update, delete
        /// </summary>
        public string ChangeType { get; set; }

        /// <summary>
        /// Details of the change
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Job ID
        /// </summary>
        public int JobID { get; set; }

        /// <summary>
        /// Job
        /// </summary>
        public Job Job { get; set; }
    }
}
