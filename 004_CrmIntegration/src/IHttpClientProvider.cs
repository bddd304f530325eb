/*
 * Supplies an HttpClient asynchronously and with cancellation, and holds a settable processing
 * context.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CrmIntegration
{
    internal interface IHttpClientProvider
    {
        ProcessingContext Context { get; set; }
        Task<HttpClient> Create(CancellationToken token);
    }
}
