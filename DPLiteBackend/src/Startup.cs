using Microsoft.Owin.Logging;

namespace DPLiteBackend
{
    /// <summary>
    /// The server's application object. OWIN's IAppBuilder cannot be had here, so it is the
    /// server's own, giving the controllers their loggers from Microsoft.Owin's
    /// DiagnosticsLoggerFactory (TraceSource "Microsoft.Owin", set up in Web.config).
    /// </summary>
    public class Startup
    {
        public static readonly Startup app = new Startup();

        private readonly ILoggerFactory loggerFactory = new DiagnosticsLoggerFactory();

        public ILogger CreateLogger<T>()
        {
            return loggerFactory.Create(typeof(T).FullName);
        }
    }
}
