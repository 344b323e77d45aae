namespace DPLiteBackend.Models
{
    /// <summary>
    /// Level of a job log entry, with the data layer's LogLevel members in the same order
    /// </summary>
    public enum LogType
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
