namespace DPLiteDataLayer.Models
{
    /// <summary>
    /// Log level, from the most to the least detailed
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
