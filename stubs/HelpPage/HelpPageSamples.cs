// Stand-in for the parts of the ASP.NET Web API Help Page package (Microsoft.AspNet.WebApi.HelpPage,
// not served here) that the server's HelpPage area uses: the samples registered per media type.
// Compiled into the server project.
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Web.Http;

namespace DPLiteBackend.Areas.HelpPage
{
    public static class HelpPageConfigurationExtensions
    {
        /// <summary>
        /// Keeps a sample on the configuration for every API that supports the media type.
        /// </summary>
        public static void SetSampleForMediaType(this HttpConfiguration config, object sample, MediaTypeHeaderValue mediaType)
        {
            GetSamples(config)[mediaType.MediaType] = sample;
        }

        /// <summary>
        /// The samples by media type
        /// </summary>
        public static IDictionary<string, object> GetSamples(this HttpConfiguration config)
        {
            return (IDictionary<string, object>)config.Properties.GetOrAdd(typeof(HelpPageConfigurationExtensions), key => new Dictionary<string, object>());
        }
    }

    /// <summary>
    /// A sample given as text
    /// </summary>
    public class TextSample
    {
        public TextSample(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public override string ToString() => Text;
    }
}
